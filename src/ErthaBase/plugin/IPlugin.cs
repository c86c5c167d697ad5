using System.Windows.Forms;

namespace ErthaBase.plugin
{
    /// <summary>
    /// What a plug-in implements: a name for its menu item, and the work it does with the main
    /// form, which it receives when its item is clicked.
    /// </summary>
    public interface IPlugin
    {
        string Name { get; }

        void Run(Form mainForm);
    }
}
