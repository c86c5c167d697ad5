/*
 * Holds the application settings in one ConfigurationXML object that the static constructor reads
 * from ertha_config.xml in the startup directory. The four shape properties read and write that
 * object in memory only. A change reaches the file only when SalvaConfigurazione serializes the
 * same object back to the same path.
 */
using ErthaBase.utility;
using System.Windows.Forms;

namespace ObleTec
{
    /// <summary>
    /// Classe contenitore delle impostazioni del prg applicativo
    /// </summary>
    public class Configurazione
    {
        const string nomeFileConfigurazione = "ertha_config.xml";

        static private string path = Application.StartupPath;

        static private ConfigurationXML conf = null;

        public static string DirectoryShape
        {
            get { return conf.directory_shape; }
            set {conf.directory_shape = value;  }
        }

        public static int ColoreShape
        {
            get { return conf.colore_shape; }
            set { conf.colore_shape = value;  }
        }

        public static int TrasparenzaShape
        {
            get { return conf.trasparenza_shape; }
            set { conf.trasparenza_shape = value;  }
        }

        public static int SpessoreShape
        {
            get { return conf.spessore_shape; }
            set { conf.spessore_shape = value;  }
        }

        /// <summary>
        /// Salva le impostazioni nel file
        /// </summary>
        public static bool SalvaConfigurazione()
        {
            return SerializationUtility.SerializeToFile<ConfigurationXML>(path + @"\" + nomeFileConfigurazione, conf);
        }

        /// <summary>
        /// Runs once, before the first use of any property or of SalvaConfigurazione, so every
        /// getter and setter works on the object loaded here.
        /// </summary>
        static Configurazione() 
        {
            conf = SerializationUtility.DeSerializeFromFile<ConfigurationXML>(path + @"\" + nomeFileConfigurazione);
        }
    }
}
