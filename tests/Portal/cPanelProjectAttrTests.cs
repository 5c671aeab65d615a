/*
 * Builds a project attributes panel on a shown form and checks that its list view holds one row
 * per portal-visible attribute of the project, written as category|name|value. It then checks that
 * a ProjectSelected event reloads the list for another project. The test writes its own
 * categories, types, projects and values, all marked with a random code, so that rows left by
 * other tests never match.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belmeza.Main.Portal;
using Belmeza.Utility.Attributes;
using Belmeza.Utility.ControlLib;
using Xunit;

namespace Belmeza.Tests.Portal
{
    /// <summary>
    /// The portal's project attributes tab (issue 17): licensed (refused here), so the panel is made
    /// as cPanelMain.createProjectAttrTab makes it after the check.
    /// </summary>
    [Collection("db")]
    public class cPanelProjectAttrTests
    {
        /// <summary>
        /// The fixture parameter ties the class to the shared database collection; the body needs
        /// nothing from it.
        /// </summary>
        public cPanelProjectAttrTests(cDbFixture db) { }

        /// <summary>
        /// Reads a private instance field by name through reflection. GetField returns null for an
        /// unknown name, so a renamed field stops the test with a NullReferenceException rather
        /// than a wrong assertion.
        /// </summary>
        private static T field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Fact]
        public void the_tab_lists_the_portal_attributes_of_the_selected_project_by_category()
        {
            // The code is an 'A' followed by the first eight hex digits of a new GUID. It is
            // appended to every name and code, so the expected rows are unique in the shared
            // database.
            string code = "A" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int fair = cDbFixture.insert("INSERT INTO tProjectAttributeCategory (name, sequence) VALUES (?, 1)", "Messe " + code);
            int site = cDbFixture.insert("INSERT INTO tProjectAttributeCategory (name, sequence) VALUES (?, 2)", "Bau " + code);
            int hall = cDbFixture.insert("INSERT INTO tProjectAttributeType (categoryId, code, name, dataType, showInPortal) VALUES (?, ?, 'Halle', 0, 1)", fair, code + "H");
            int size = cDbFixture.insert("INSERT INTO tProjectAttributeType (categoryId, code, name, dataType, showInPortal) VALUES (?, ?, 'Fläche', 1, 1)", site, code + "F");
            // showInPortal is 0 for this type, so the 'geheim' value stored for it under projectA
            // must not appear in the list.
            int intern = cDbFixture.insert("INSERT INTO tProjectAttributeType (categoryId, code, name, dataType, showInPortal) VALUES (?, ?, 'Intern', 0, 0)", fair, code + "X");
            int projectA = cDbFixture.insert("INSERT INTO tProject (code, name) VALUES (?, 'Stand A')", code + "A");
            int projectB = cDbFixture.insert("INSERT INTO tProject (code, name) VALUES (?, 'Stand B')", code + "B");
            cDbFixture.insert("INSERT INTO tProjectAttribute (attrId, parentId, vInt) VALUES (?, ?, 120)", size, projectA);
            cDbFixture.insert("INSERT INTO tProjectAttribute (attrId, parentId, vString) VALUES (?, ?, '3')", hall, projectA);
            cDbFixture.insert("INSERT INTO tProjectAttribute (attrId, parentId, vString) VALUES (?, ?, 'geheim')", intern, projectA);
            cDbFixture.insert("INSERT INTO tProjectAttribute (attrId, parentId, vString) VALUES (?, ?, '7')", hall, projectB);
            using (var host = new Form())
            {
                var panel = new cPanelProjectAttr(projectA) { Dock = DockStyle.Fill };
                host.Controls.Add(panel);
                host.Show();
                // Lets queued window messages run so the panel finishes loading before its list is
                // read.
                Application.DoEvents();
                ListView list = field<ListView>(field<cPanelAttr>(panel, "panelAttr"), "lvAttr");
                // Flattens each item to its sub-item texts joined with '|', e.g. "Messe
                // A…|Halle|3", so a whole row compares as one string.
                Func<string[]> rows = () => list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();

                // The order follows category sequence (1 before 2), not insertion order: the size
                // value was inserted first, yet its category comes second.
                Assert.Equal(new[] { "Messe " + code + "|Halle|3", "Bau " + code + "|Fläche|120" }, rows());

                // another project chosen in the portal's project list
                panel.ProjectSelected(null, new cPanelCenterBase.ProjectSelectedArgs(projectB, new[] { projectA, projectB }, false));
                // projectB has only the hall value, so the list is replaced rather than extended.
                Assert.Equal(new[] { "Messe " + code + "|Halle|7" }, rows());
            }
        }
    }
}
