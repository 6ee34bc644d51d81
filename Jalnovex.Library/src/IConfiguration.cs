using System.Collections.Generic;

namespace Jalnovex.Library
{
    /// <summary>
    /// A simple interface for accessing hierarchical or flat configuration data.  A hierarchical configuration object is used
    /// as a flat configuration but can also be utilized with sub configurations.
    /// </summary>
    public interface IConfiguration
    {
        /// <summary>
        /// Create a sub configuration object.  A parent configuration has all the sub configuration objects, a sub configuration object
        /// knows about its parent and not its parent's nested subconfiguration objects.  A node name
        /// shouldn't contain backslashes '\'.  If the node is created with a node name that has '\' in it then it will be replaced with '_' for the
        /// created node's name.
        /// If new subconfiguration is with a name that already exists the existing subconfiguration is returned.
        /// </summary>
        /// <param name="configurationName">
        /// The name of the configuration to create.  If empty the node name is "EmptyString".
        /// </param>
        IConfiguration CreateSubConfiguration(string configurationName);

        /// <summary>
        /// Get a value from the configuration.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the value to get.  See the C# documentation online at
        /// http://snipurl.com/13yc9 for a description on what can be converted to a T object.
        /// </typeparam>
        /// <param name="valueName">
        /// The name of the value.
        /// </param>
        /// <param name="defaultValue">
        /// The default value in case the value doesn't exist.
        /// </param>
        /// <returns>
        /// The value if it exists, otherwise the default value.
        /// </returns>
        T GetValue<T>(string valueName, T defaultValue);

        /// <summary>
        /// Set the value in the configuration.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the value to set.  See the C# documentation online at
        /// http://snipurl.com/13yc9 for a description on what can be converted to a T object.
        /// </typeparam>
        /// <param name="valueName">
        /// The name of the value.
        /// </param>
        /// <param name="newValue">
        /// The new value.
        /// </param>
        void SetValue<T>(string valueName, T newValue);

        /// <summary>
        /// Deletes a subconfiguration.  If the name of the sub configuration to delete doesn't exist nothing is deleted.
        /// </summary>
        /// <param name="configurationName">
        /// The subconfiguration to delete
        /// </param>
        void DeleteSubConfiguration(string configurationName);

        /// <summary>
        /// Get a list of the value names.  This method does not return a list of configuration names.
        /// </summary>
        /// <returns>
        /// An enumeration of the value names.
        /// </returns>
        IEnumerable<string> GetValueNames();
    }
}
