/*
 * Saves and loads a project as XML: a progetto root holding one shape element per layer, where
 * each field is a child element carrying a value attribute. SalvaProgetto reads seven subitems of
 * every row in main.Layers and writes them out. CaricaProgetto reads back the name, file, colour,
 * transparency and thickness of each shape and hands them to
 * main.gestioneShapeFile.inserisciShape. The type and record-count fields are written but never
 * read. CreaNodo and LeggiNodo build and read the value-attribute elements. All of this shares the
 * static oDoc.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using ObleTec;

namespace ObleTec
{
	class Progetto
	{   
        /// <summary>
        /// Created by the static constructor, replaced by each save and reloaded by each load.
        /// </summary>
        static XmlDocument oDoc;

        const string tagNomeShape           = "nome_shape";
        const string tagFileShape           = "file_shape";
        const string tagTipoShape           = "tipo_shape";
        const string tagRecordShape         = "record_shape";
        const string tagColoreShape         = "colore_shape";
        const string tagTrasparenzaShape    = "trasparenza_shape";
        const string tagSpessoreShape       = "spessore_shape";

		static Progetto()
		{
			oDoc = new XmlDocument();
		}

        public static bool CaricaProgetto(MainFormUI main, string nomeFile)
        {
            
            // If the file is missing, nothing is loaded and the method still returns true.
            if (File.Exists(nomeFile))
            {                       
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                oDoc.XmlResolver = null;
                oDoc.Load(nomeFile);

                XmlNodeList listaShapes = oDoc.GetElementsByTagName("shape");
                  
                foreach (XmlElement shape in listaShapes)
                {                    
                    string strNomeShape = "";
                    string strFileShape = "";
                    Color coloreShape;
                    int trasparenzaShape;
                    int spessoreShape;

                    // Created lazily, and only when the file contains at least one shape element.
                    if (main.gestioneShapeFile == null)
                    {
                        main.gestioneShapeFile = new GestioneShapeFileUI(main);
                    }

                    strNomeShape = Progetto.LeggiNodo(shape, tagNomeShape);
                    strFileShape = Progetto.LeggiNodo(shape, tagFileShape);
                    // The colour is stored as a signed ARGB integer, so -16776961 gives opaque
                    // blue (0xFF0000FF). When a tag is absent, LeggiNodo returns an empty string
                    // and Convert.ToInt32 then throws a FormatException.
                    coloreShape = System.Drawing.Color.FromArgb(Convert.ToInt32(Progetto.LeggiNodo(shape, tagColoreShape)));
                    trasparenzaShape = Convert.ToInt32(Progetto.LeggiNodo(shape, tagTrasparenzaShape));
                    spessoreShape = Convert.ToInt32(Progetto.LeggiNodo(shape, tagSpessoreShape));

                    main.gestioneShapeFile.inserisciShape(strNomeShape, strFileShape,coloreShape,trasparenzaShape,spessoreShape); 

                } 
            }
           
 

            return true;
        }

        public static bool SalvaProgetto(MainFormUI main, string nomeFile)
        {
            oDoc = new XmlDocument();
            oDoc.AppendChild(oDoc.CreateNode(XmlNodeType.XmlDeclaration, "", ""));

            XmlElement xmlProgetto = oDoc.CreateElement("progetto");
    
            foreach (ListViewItem lvi in main.Layers.Items)
            {
                XmlElement xmlShape = oDoc.CreateElement("shape");

                // Subitems 0 to 6 map in order to name, file, type, record count, colour,
                // transparency and thickness. The colour comes from subitem 4's BackColor, not its
                // text.
                xmlShape.AppendChild(Progetto.CreaNodo(oDoc, tagNomeShape, lvi.SubItems[0].Text));
                xmlShape.AppendChild(Progetto.CreaNodo(oDoc, tagFileShape, lvi.SubItems[1].Text));
                xmlShape.AppendChild(Progetto.CreaNodo(oDoc, tagTipoShape, lvi.SubItems[2].Text));
                xmlShape.AppendChild(Progetto.CreaNodo(oDoc, tagRecordShape, lvi.SubItems[3].Text));
                xmlShape.AppendChild(Progetto.CreaNodo(oDoc, tagColoreShape, lvi.SubItems[4].BackColor.ToArgb().ToString()));
                xmlShape.AppendChild(Progetto.CreaNodo(oDoc, tagTrasparenzaShape, lvi.SubItems[5].Text));
                xmlShape.AppendChild(Progetto.CreaNodo(oDoc, tagSpessoreShape, lvi.SubItems[6].Text));
                
                xmlProgetto.AppendChild(xmlShape);
                
            }

            // The root is attached only after all shapes are built; it becomes the single document
            // element after the declaration.
            oDoc.AppendChild(xmlProgetto);

            oDoc.Save(nomeFile);
            
			return true;
        }

        /// <summary>
        /// Builds an empty element named nodo whose only attribute, value, holds valore.ToString();
        /// for example nodo nome_shape with valore strade gives &lt;nome_shape value="strade"/&gt;.
        /// </summary>
        public static XmlElement CreaNodo(XmlDocument oDoc, string nodo, object valore)
        {
            XmlAttribute xmlValue = oDoc.CreateAttribute("value");
            xmlValue.Value = valore.ToString();

            XmlElement xmlNodo = oDoc.CreateElement(nodo);
            xmlNodo.Attributes.Append(xmlValue);

            return xmlNodo;
        }

        /// <summary>
        /// Searches all descendants of the given element and takes the first one with that tag
        /// name. It returns that element's value attribute, or an empty string when none is found.
        /// </summary>
        public static string LeggiNodo(XmlElement oDoc, string nodo)
        {
            string risultato = "";
            if (oDoc.GetElementsByTagName(nodo).Count > 0)
            {
                XmlNode n = oDoc.GetElementsByTagName(nodo)[0];
                if (n != null)
                {
                    risultato = n.Attributes["value"].Value;
                }
             
            }   
            return risultato;
        }
               
	}
}
