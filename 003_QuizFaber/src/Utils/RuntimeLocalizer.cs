using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace QuizFaber.Utils
{
    /// <summary>
    /// Riapplica le risorse (.resx) di una finestra in una data cultura: Mono non carica da solo
    /// le risorse localizzate dei form
    /// </summary>
    public static class RuntimeLocalizer
    {
        /// <summary>
        /// Riapplica alla finestra, ai suoi controlli e alle voci dei suoi menu le risorse della cultura
        /// </summary>
        public static void ChangeCulture(Form form, string cultureCode)
        {
            // una finestra senza .resx ha i testi nel designer
            if (form.GetType().Assembly.GetManifestResourceInfo(form.GetType().FullName + ".resources") == null)
            {
                return;
            }

            CultureInfo culture = new CultureInfo(cultureCode);
            ComponentResourceManager resources = new ComponentResourceManager(form.GetType());
            resources.ApplyResources(form, "$this", culture);
            ApplyResourceToControls(form.Controls, resources, culture);
        }

        private static void ApplyResourceToControls(Control.ControlCollection controls, ComponentResourceManager resources, CultureInfo culture)
        {
            foreach (Control control in controls)
            {
                resources.ApplyResources(control, control.Name, culture);
                if (control is ToolStrip)
                {
                    ApplyResourceToToolStripItemCollection(((ToolStrip)control).Items, resources, culture);
                }
                ApplyResourceToControls(control.Controls, resources, culture);
            }
        }

        /// <summary>
        /// Riapplica le risorse alle voci di un menu o di una barra, e ai loro sottomenu
        /// </summary>
        public static void ApplyResourceToToolStripItemCollection(ToolStripItemCollection items, ComponentResourceManager resources, CultureInfo culture)
        {
            foreach (ToolStripItem item in items)
            {
                resources.ApplyResources(item, item.Name, culture);
                if (item is ToolStripDropDownItem)
                {
                    ApplyResourceToToolStripItemCollection(((ToolStripDropDownItem)item).DropDownItems, resources, culture);
                }
            }
        }
    }
}
