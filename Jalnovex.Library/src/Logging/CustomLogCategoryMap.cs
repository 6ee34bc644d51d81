namespace Jalnovex.Library.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Keeps at most one type name per CustomLogCategory. Because it is a SortedList, entries stay
    /// in category order, so index i of Types matches index i of Categories.
    /// </summary>
    public class CustomLogCategoryMap
    {
        private readonly SortedList<CustomLogCategory, string> list; 

 	    public CustomLogCategoryMap()
        {
            list = new SortedList<CustomLogCategory, string>();
        }

        // exposes the ability to view the collection of Types in use
        public IList<string> Types
        {
            get { return list.Values; }
        }

        // exposes the ability to view the collection of Categories currently mapped in 
        public IList<CustomLogCategory> Categories
        {
            get { return list.Keys; }
        }

        public IList<KeyValuePair<CustomLogCategory, string>> CategoriesAndTypes
        {
            // ToList copies the pairs, so later SetCustomLogCategoryType calls don't change a list
            // that was already returned.
            get { return list.ToList(); }
        }

 
        // defining a Type for a given Category Value (verifying a category is not assigned more than once)
        public LogCategory SetCustomLogCategoryType( CustomLogCategory category, string type)
        {
            // performing a bit of input validation
            if (string.IsNullOrEmpty(type))
            {
                throw new ArgumentException("Type is null or empty ", "type");
            }

            // search the list for the specified key
            string currentValue;  

            // A category that is already mapped throws instead of being overwritten; the exception
            // message names the existing type.
            if (list.TryGetValue(category, out currentValue))
            {
                // the category has been previously assigned a type (unacceptable)
                throw new ArgumentException(string.Format("Category {0} is already assigned to type {1}", category, currentValue), "category");
            }
            list.Add(category, type);

            // cast the newly added custom type to the default log category - a forced 'passthrough'
            return (LogCategory)category;
        }

        // this function returns the type of a given CustomLogCategory
        public string FindType( CustomLogCategory category )
        {
            string retString;

            // An unmapped category, or one stored with a null type, falls back to the enum name,
            // e.g. "Category5" becomes "Category5".
            return (!list.TryGetValue(category, out retString) || retString == null) ? category.ToString() : retString; 
        }
    }
}
