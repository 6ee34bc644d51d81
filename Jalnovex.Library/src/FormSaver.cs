using System;
using System.Windows;
using System.Windows.Forms;

namespace Jalnovex.Library
{
	/// <summary>
	/// Handles the saving and loading of the form.
	/// </summary>
	public class FormSaver
	{
		#region Constructors
		/// <summary>
		/// Recreates the form from the specified configuration.
		/// </summary>
		/// <param name="configuration"> The configuration file.</param>
		/// <param name="formConfiguration"> The form configuration.</param>
		public FormSaver(IConfiguration configuration, string formConfiguration)
		:
			this(null, configuration, formConfiguration)
		{}

		/// <summary>
		/// Recreates the form from the specified configuration.
		/// </summary>
		/// <param name="parent">The parent form.</param>
		/// <param name="configuration"> The configuration file.</param>
		/// <param name="formConfiguration"> The form configuration.</param>
		public FormSaver(System.Windows.Window parent, IConfiguration configuration, string formConfiguration)
		{
			//Set the parent window
			m_parent = parent;

			//Load the information form the config file.
			m_config = configuration.CreateSubConfiguration(formConfiguration);

			//Create a default empty method to save the setting.
			m_saveFormSettings = delegate(IConfiguration config,  Window dialog)
			                    	{
			                    		// Intentionally left blank
			                    	};

			//Create a default empty method to load the setting.
			m_loadFormSettings = delegate(IConfiguration config, Window dialog)
			                    	{
			                    		// Intentionally left blank
			                    	};
		}

		/// <summary>
		/// Saves the form to the XML file using the passed in configuration.
		/// </summary>
		/// <param name="configuration"> Configuration manager that will save the form information.</param>
		/// <param name="formConfiguration"> Form configuration.</param>
		/// <param name="savedForm"> The form being saved.</param>
		public FormSaver(IConfiguration configuration, string formConfiguration, Window savedForm)
		:
			this(null, configuration, formConfiguration, savedForm)
		{ }

		/// <summary>
		/// Saves the form to the XML file using the passed in configuration.
		/// </summary>
		/// <param name="parent">The parent form.</param>
		/// <param name="configuration"> Configuration manager that will save the form information.</param>
		/// <param name="formConfiguration"> Form configuration.</param>
		/// <param name="savedForm"> The form being saved.</param>
		public FormSaver(System.Windows.Window parent, IConfiguration configuration, string formConfiguration, Window savedForm)
			: this(parent, configuration, formConfiguration)
		{
			// Restoring on Loaded rather than in the constructor means the window's own size and
			// position are already set and can act as defaults for any missing stored values.
			savedForm.Loaded += delegate(Object sender, RoutedEventArgs args )
			                    	{
			                    		this.LoadForm(savedForm);
			                    	};

			// Saving on Closing captures the size and state before the window is torn down; a
			// closing that is later cancelled still writes the values.
			savedForm.Closing += delegate(Object sender, System.ComponentModel.CancelEventArgs args)
			                     	{
			                     		this.SaveForm(savedForm);
			                     	};
		}

		/// <summary>
		/// Recreates the form from the specified configuration.
		/// </summary>
		/// <param name="configuration"> The configuration file.</param>
		/// <param name="formConfiguration"> The form configuration.</param>
		/// <param name="saveAction"> The action to use to save the form.</param>
		/// <param name="loadAction"> The action to use to load the form.</param>
		public FormSaver(IConfiguration configuration, string formConfiguration, Action<IConfiguration, Window> saveAction, Action<IConfiguration, Window> loadAction)
		:
			this(null, configuration, formConfiguration, saveAction, loadAction)
		{ }

		/// <summary>
		/// Recreates the form from the specified configuration.
		/// </summary>
		/// <param name="parent">The parent form.</param>
		/// <param name="configuration"> The configuration file.</param>
		/// <param name="formConfiguration"> The form configuration.</param>
		/// <param name="saveAction"> The action to use to save the form.</param>
		/// <param name="loadAction"> The action to use to load the form.</param>
		public FormSaver(System.Windows.Window parent, IConfiguration configuration, string formConfiguration, Action<IConfiguration, Window> saveAction, Action<IConfiguration, Window> loadAction)
		: 
			this(parent, configuration, formConfiguration)
		{
			// These replace the empty defaults, so passing null here makes LoadForm and SaveForm
			// throw when they call the action.
			m_saveFormSettings = saveAction;
			m_loadFormSettings = loadAction;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Loads the form's values from the XML file.
		/// </summary>
		/// <param name="dialog"> Window to save the configuration from.</param>
		public void LoadForm(Window dialog)
		{
			// An owned window stays above its owner and off the taskbar; without a parent the
			// window keeps its own taskbar setting.
			if( m_parent != null)
			{
				dialog.Owner = m_parent;
				dialog.ShowInTaskbar = false;
			}

			// Any failure reading or applying stored values is swallowed, and the window keeps its
			// default placement.
			try
			{
				// Stored doubles are truncated to whole pixels, so 100.7 becomes 100.
				int left = (int)m_config.GetValue<double>("FormLeft", dialog.Left);
				int top  = (int)m_config.GetValue<double>("FormTop", dialog.Top);
				int width  = (int)m_config.GetValue<double>("FormWidth", dialog.Width);
				int height  = (int)m_config.GetValue<double>("FormHeight", dialog.Height);
				WindowState st = (WindowState)m_config.GetValue<int>("State", (int)dialog.WindowState);

				// Negative coordinates are pulled to 0, which also moves a window saved on a
				// monitor left of or above the primary one onto the primary screen.
				if(left < 0 )
					left = 0;
				if(top < 0)
					top = 0;
				// A zero or negative stored size falls back to the window's current size.
				if(width <=0)
					width = (int)dialog.Width;
				if(height <=0)
					height = (int)dialog.Height;
				System.Drawing.Rectangle rectSaved = new System.Drawing.Rectangle(left, top, width, height);

				// Make sure our screen's values are within the scope of the screen.
				foreach (Screen screen in Screen.AllScreens)
				{
					// Screen bounds are in device pixels while WPF sizes are device-independent
					// units, so the check assumes the two match.
					System.Drawing.Rectangle screenBounds = screen.Bounds;
					// Only the first screen overlapping the saved rectangle is used; if none
					// overlaps, the window keeps its default placement.
					if (screenBounds.IntersectsWith(rectSaved))
					{
						dialog.Top = top;
						dialog.Left = left;
						// Width is clipped to the screen's right edge. For example, left 1800,
						// width 300 and right edge 1920 give a width of 120.
						dialog.Width = (left + width < screenBounds.Right ? width : screenBounds.Right - left);
						dialog.Height = (top + height < screenBounds.Bottom ? height : screenBounds.Bottom - top);
						// Without Manual startup location, WPF would override the restored Top and
						// Left.
						dialog.WindowStartupLocation = WindowStartupLocation.Manual;
						// Only Maximized is restored. A saved Minimized state is ignored so the
						// window never reopens hidden.
						if(st == WindowState.Maximized)
							dialog.WindowState = st;
						break;
					}
				}
			}
			catch{}

			// The custom load action runs even when restoring placement failed.
			m_loadFormSettings(m_config, dialog);
		}//LoadForm

		/// <summary>
		/// Saves the form's values to the XML file.
		/// </summary>
		/// <param name="dialog"> Window to save the configuration from</param>
		public void SaveForm(Window dialog)
		{					
			//The myConfiguartion will insert new values if they don't exist to the config file and update existing
			//values if they do.  You don't need to do a check for existence.
			m_config.SetValue<double>("FormWidth", dialog.Width);
			// The raw Width and Height are saved even when the window is maximized, so the
			// restored normal size is the one shown at close.
			m_config.SetValue<double>("FormHeight", dialog.Height);
			m_config.SetValue<double>("FormTop", dialog.Top);
			m_config.SetValue<double>("FormLeft", dialog.Left);
			m_config.SetValue<int>("State", (int)dialog.WindowState);

			// The custom save action runs after the placement values, so it can overwrite any of
			// these keys.
			m_saveFormSettings(m_config, dialog);
		}//saveForm
		#endregion

		#region Private Members
		private readonly Action<IConfiguration, Window> m_saveFormSettings;
		private readonly Action<IConfiguration, Window> m_loadFormSettings;
		private readonly IConfiguration m_config;
		private readonly System.Windows.Window m_parent;
		#endregion
	}//FormSaver
}
