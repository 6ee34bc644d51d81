using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Jalnovex.Library
{
	/// <summary>
	/// Wrapper around <see cref="System.Windows.Forms.Form"/>
	/// </summary>
	public static class CxForm
	{
		/// <summary>
		/// This member retrieves the bounds for a given registry key and restores the desktop
		/// to these bounds.
		/// </summary>
		/// <param name="form">the form to restore the bounds to</param>
		/// <param name="registryKeyName">The registry key name.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RestoreDesktopBounds(Form form, string registryKeyName)
        {
            try
            {
                // Each value falls back to the form's current bounds when absent; a value of
                // another type makes the cast throw and the catch leaves the form untouched.
                int x = (int) Registry.GetValue(registryKeyName, "Bounds.X", form.DesktopBounds.X);
                int y = (int) Registry.GetValue(registryKeyName, "Bounds.Y", form.DesktopBounds.Y);
                int width = (int) Registry.GetValue(registryKeyName, "Bounds.Width", form.DesktopBounds.Width);
                int height = (int) Registry.GetValue(registryKeyName, "Bounds.Height", form.DesktopBounds.Height);
                FormWindowState formWindowState = (FormWindowState) Registry.GetValue(registryKeyName, "State", form.WindowState);

				// Negative positions are clamped to 0, matching how StoreDesktopBounds saves them.
				if (x < 0)
				{
					x = 0;
				}
				if (y < 0)
				{
					y = 0;
				}
				if (width <= 0)
                {
                    width = form.DesktopBounds.Width;
                }
                if (height <= 0)
                {
                    height = form.DesktopBounds.Height;
                }

                Rectangle desktopBounds = new Rectangle(x, y, width, height);
                Screen[] screens = Screen.AllScreens;
                // Bounds are applied only if they overlap some current screen, so a window stored
                // on a removed monitor keeps its default place.
                foreach (Screen screen in screens)
                {
                    if (screen.Bounds.IntersectsWith(desktopBounds))
                    {
                        form.DesktopBounds = desktopBounds;
                        form.StartPosition = FormStartPosition.Manual;
                        // Only Maximized is restored; a saved Minimized state is ignored.
                        if (formWindowState == FormWindowState.Maximized)
                        {
                            form.WindowState = formWindowState;
                        }
                        break;
                    }
                }
            }
			catch
			{
			}
        }

		/// <summary>
		/// This member retrieves the bounds of the Form and stores it under the given registry key.
		/// </summary>
		/// <param name="form">The form to store the bounds of.</param>
		/// <param name="registryKeyName">The registry key name.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void StoreDesktopBounds(Form form, string registryKeyName)
        {
            // A minimized or maximized form stores the bounds it returns to when restored.
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.DesktopBounds : form.RestoreBounds;
            Registry.SetValue(registryKeyName, "Bounds.X", bounds.X < 0 ? 0 : bounds.X);
            Registry.SetValue(registryKeyName, "Bounds.Y", bounds.Y < 0 ? 0 : bounds.Y);
            Registry.SetValue(registryKeyName, "Bounds.Width", bounds.Width);
            Registry.SetValue(registryKeyName, "Bounds.Height", bounds.Height);
            // State is stored as int so RestoreDesktopBounds can cast it back to FormWindowState.
            Registry.SetValue(registryKeyName, "State", (int) form.WindowState);
        }
	}
}
