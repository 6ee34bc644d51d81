using System.Drawing;

namespace EVDANO.vs_Forms.Properties
{
    /// <summary>
    /// The feeder board dialog's images. SLOT.png and NOZZLE.png beside this file are blank
    /// placeholders for the missing art, embedded in the assembly.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap SLOT
        {
            get { return GetBitmap("SLOT"); }
        }

        internal static Bitmap NOZZLE
        {
            get { return GetBitmap("NOZZLE"); }
        }

        private static Bitmap GetBitmap(string name)
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("EVDANO.vs_Forms.Properties." + name + ".png"))
            {
                return new Bitmap(stream);
            }
        }
    }
}
