/*
 * Runs the feeder board settings dialog next to a controller link. Any command-line argument turns
 * simulation off, and only the first argument is used as the port name. Settings come from a
 * binary file, or fresh defaults when that file does not exist, and are written back only when the
 * dialog closes with OK. Each frame received from the controller is printed to the console as hex
 * bytes. Returns 1 when the port cannot be opened, 0 otherwise.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using BELVINOR;
using EVDANO;
using EVDANO.vs_Forms;

namespace TORVATRA
{
    /// <summary>
    /// The start: loads the machine settings, opens the controller link (its simulation when no
    /// port name is given), asks the version and shows the feeder board dialog.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// SaveSettings creates this folder under STR.CONFIG_DIR when it does not exist.
        /// </summary>
        public static readonly string SettingsFile = Path.Combine(STR.CONFIG_DIR, "USR_DATA.dat");

        [STAThread]
        public static int Main(string[] args)
        {
            USR_DATA usr = LoadSettings(SettingsFile);

            bool isSimulation = args.Length == 0;
            QnConnectionClass link = new QnConnectionClass(0, isSimulation);
            // Each frame is printed as dash-separated hex, for example 80-15-01 for three bytes.
            link.DataReceived += (sender, data, com, fn) => Console.WriteLine(BitConverter.ToString(data));
            if (!link.Open(isSimulation ? "SIMULATION" : args[0], 115200))
            {
                Console.Error.WriteLine("Cannot open the controller port " + args[0]);
                return 1;
            }
            // Sent before the dialog opens; any reply arrives through the DataReceived handler
            // above.
            link.sendReadVersion();

            Application.EnableVisualStyles();
            using (Form_FeederBoardSetting form = new Form_FeederBoardSetting(usr))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Any result other than OK leaves the settings file unchanged.
                    SaveSettings(usr, SettingsFile);
                }
            }
            link.Close();
            return 0;
        }

        public static USR_DATA LoadSettings(string path)
        {
            if (!File.Exists(path))
            {
                return new USR_DATA();
            }
            using (FileStream stream = File.OpenRead(path))
            {
                // The file must hold one USR_DATA serialized with BinaryFormatter, as SaveSettings
                // writes it.
                return (USR_DATA)new BinaryFormatter().Deserialize(stream);
            }
        }

        public static void SaveSettings(USR_DATA usr, string path)
        {
            // The folder is created first so that File.Create does not fail when it is absent.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // File.Create replaces any existing settings file.
            using (FileStream stream = File.Create(path))
            {
                new BinaryFormatter().Serialize(stream, usr);
            }
        }
    }
}
