using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ErthaBase.plugin
{
    /// <summary>
    /// Loads the plug-ins: every public IPlugin class of every assembly in the folder.
    /// </summary>
    public class BaseManager
    {
        private List<IPlugin> plugins = new List<IPlugin>();

        public BaseManager(string cartella)
        {
            if (!Directory.Exists(cartella)) return;
            foreach (string file in Directory.GetFiles(cartella, "*.dll"))
            {
                foreach (Type tipo in Assembly.LoadFrom(file).GetExportedTypes())
                {
                    if (typeof(IPlugin).IsAssignableFrom(tipo) && !tipo.IsAbstract)
                        plugins.Add((IPlugin)Activator.CreateInstance(tipo));
                }
            }
        }

        /// <summary>
        /// A menu with one item for each plug-in; a click runs it with the form of the menu.
        /// </summary>
        public MenuItem GenerateMenu(string titolo)
        {
            MenuItem menu = new MenuItem(titolo);
            foreach (IPlugin plugin in plugins)
            {
                IPlugin p = plugin;
                menu.MenuItems.Add(p.Name, delegate (object sender, EventArgs e)
                {
                    p.Run(((MenuItem)sender).GetMainMenu().GetForm());
                });
            }
            return menu;
        }
    }
}
