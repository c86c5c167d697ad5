/*
 * XML-serializable settings under root element Configurazione: a shape directory plus three
 * integer display values, each defaulting to zero.
 */
namespace ObleTec
{
    //classe di configurazione

    [System.Xml.Serialization.XmlRootAttribute("Configurazione")]
    public class ConfigurationXML
    {
        public string directory_shape;
        public int colore_shape = 0;
        public int trasparenza_shape = 0;
        public int spessore_shape = 0;
    }
}
