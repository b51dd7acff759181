/*
 * Switches the calling thread's UI culture and re-reads a form's localized resources so its text
 * and layout follow the new language. UpdateLanguage sets the culture first, then applies the
 * form-level "$this" resources and walks the control tree. Menu strips hand their items to a
 * second overload that descends through drop-down items. All lookups go through the resource
 * manager built from the given type, so resource keys must match each component's Name.
 */
using System;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;

//-------------------------------------------------------------
//Description: Change language
//-------------------------------------------------------------

namespace TorsaZa
{
    public class SetLanguage
    {
        public static void UpdateLanguage(string language, Form form, Type formType)
        {
            //-------------------------------------------------------------
            //Description: Update Language
            //Input: 
            //		language: language to be changed
            //		form: The form need to be changed
            //		formType: the current language form
            //Return: None
            //-------------------------------------------------------------
            CultureInfo culture = new CultureInfo(language);

            // The culture must be set before ApplyResources runs, because the resource manager
            // looks up values for the current UI culture.
            Thread.CurrentThread.CurrentUICulture = culture;

            // A null form only changes the thread culture, and nothing is relocalized.
            if (form != null)
            {
                ComponentResourceManager resources = new ComponentResourceManager(formType);
                resources.ApplyResources(form, "$this");
                applyResources(form, resources);
            }
        }

        private static void applyResources(Control control, ComponentResourceManager resources)
        {
            //-------------------------------------------------------------
            //Description: Apply Resources
            //Input: 
            //		control: parent control
            //		resources: resources files
            //Return: None
            //-------------------------------------------------------------
            if (control is MenuStrip)
            {
                // Menu strip items are not in Controls, so they are walked separately below.
                resources.ApplyResources(control, control.Name);

                MenuStrip menuStrip = (MenuStrip)control;
                if (menuStrip.Items.Count > 0)
                {
                    foreach (ToolStripItem item in menuStrip.Items)
                    {
                        // The as cast yields null for items that are not ToolStripMenuItem, such
                        // as separators, and the overload then skips them.
                        applyResources(item as ToolStripMenuItem, resources);
                    }
                }
            }
            
            // Each child is applied by its Name before its own children, so every level of nested
            // containers is covered.
            foreach (Control con in control.Controls)
            {
                resources.ApplyResources(con, con.Name);
                applyResources(con, resources);
            }
        }
        

        private static void applyResources(ToolStripMenuItem item, ComponentResourceManager resources)
        {
            //-------------------------------------------------------------
            //Description: Apply Resources for menuitem
            //Input: 
            //		item: For ToolStripMenuItem
            //		resources: resources files
            //Return: None
            //-------------------------------------------------------------
            if (item != null)
            {
                resources.ApplyResources(item, item.Name);

                if (item.DropDownItems.Count > 0)
                {
                    for (int i = 0; i < item.DropDownItems.Count; i++)
                    {
                        try
                        {
                            // The direct cast throws for drop-down items that are not menu items,
                            // such as separators. The error is logged and the loop moves on to the
                            // next item.
                            applyResources((ToolStripMenuItem)(item.DropDownItems[i]), resources);
                        }
                        catch (Exception e)
                        {
                            AppSettings.writeErrorLogToFile(e.Message);
                        }
                    }
                }
            }
        }
    }
}
