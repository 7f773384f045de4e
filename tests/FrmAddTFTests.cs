/*
 * Drives the Frm_AddTF dialog through its named controls and checks what it writes to a private
 * copy of TFConfig.xml. Add shows the dialog modally. A timer on the dialog's own message loop
 * then picks a tab, fills the fields and clicks the add button, while a second timer closes any
 * other form opened during that click. Accepted input must add a TFitem under StandardTF or
 * CustomTF with the expected W and H and end with OK. Rejected input must leave the file unchanged
 * and the dialog open.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using valsaNor;
using Xunit;

namespace valsaNor.Tests
{
    [Collection("dialog")]
    public class FrmAddTFTests
    {
        /// <summary>
        /// A random name per test instance, so no test sees another's additions and the copied file
        /// is never edited.
        /// </summary>
        private readonly string xmlpath = Path.Combine(Path.GetTempPath(), "TFConfig-" + Path.GetRandomFileName() + ".xml");

        public FrmAddTFTests()
        {
            File.Copy("TFConfig.xml", xmlpath);
        }

        private static T Find<T>(Form f, string name) where T : Control
        {
            // The search goes through nested controls. A missing name throws
            // IndexOutOfRangeException, and the wrong type throws InvalidCastException.
            return (T)f.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Shows the dialog, lets fill set its fields once it is up, presses 添加 and closes any
        /// message box it opens. Returns whether the dialog was still open afterwards.
        /// </summary>
        private bool Add(string tab, System.Action<Form> fill, out DialogResult result)
        {
            DataTable dt = ReadTable();
            Frm_AddTF f = new Frm_AddTF(dt, xmlpath);
            bool open = false;
            // WinForms timers tick on the UI thread. While PerformClick waits inside a modal
            // message box, that box's message loop still runs the ticks that close it.
            Timer closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                // The list is copied first because closing a form changes Application.OpenForms.
                foreach (Form o in Application.OpenForms.Cast<Form>().Where(o => o != f).ToList())
                {
                    o.Close();
                }
            };
            Timer driver = new Timer { Interval = 100 };
            driver.Tick += (s, e) =>
            {
                // Stopping first makes the driver act only once, even though its work pumps
                // messages.
                driver.Stop();
                Find<TabControl>(f, "tabControl1").SelectedTab = Find<TabPage>(f, tab);
                fill(f);
                closer.Start();
                Find<Button>(f, "btn_add").PerformClick();
                closer.Stop();
                // If the click neither closed the dialog nor set a result, it counts as still
                // open. Closing it then lets ShowDialog return, so the test does not hang.
                open = f.Visible && f.DialogResult == DialogResult.None;
                if (open)
                {
                    f.Close();
                }
            };
            driver.Start();
            result = f.ShowDialog();
            return open;
        }

        private DataTable ReadTable()
        {
            DataSet ds = new DataSet();
            ds.ReadXml(xmlpath);
            return ds.Tables["TFitem"];
        }

        private void AssertAdded(DialogResult result, string section, string name, string w, string h)
        {
            Assert.Equal(DialogResult.OK, result);
            // Single throws unless exactly one TFitem with that name exists under the section.
            XElement item = XDocument.Load(xmlpath).Descendants(section).Elements("TFitem")
                .Single(e => (string)e.Attribute("name") == name);
            Assert.Equal(w, (string)item.Attribute("W"));
            Assert.Equal(h, (string)item.Attribute("H"));
        }

        [Fact]
        public void StandardTabAddsLengthenedSize()
        {
            DialogResult result;
            Add("tab_bz", f =>
            {
                Find<ComboBox>(f, "cmb_jbtf").SelectedIndex = 1;
                Find<ComboBox>(f, "cmb_addleng").Text = "0.250";
            }, out result);
            // A1 is 841 by 594. Lengthening by 0.250 gives 841 + 210.25 = 1051.25, and W must be
            // "1052" with H unchanged.
            AssertAdded(result, "StandardTF", "A1+0.250", "1052", "594");
        }

        [Fact]
        public void CustomTabAddsTypedSize()
        {
            DialogResult result;
            Add("tab_zdy", f =>
            {
                Find<TextBox>(f, "txt_tfname").Text = "自定义1";
                Find<Control>(f, "ii_w").Text = "500";
                Find<Control>(f, "ii_h").Text = "300";
            }, out result);
            AssertAdded(result, "CustomTF", "自定义1", "500", "300");
        }

        /// <summary>
        /// The cases are an unparseable lengthening, a zero height, a zero width, a blank name, and
        /// a name equal to a base size.
        /// </summary>
        [Theory]
        [InlineData("tab_bz", "", "1/2", "0", "0")]
        [InlineData("tab_zdy", "X", "", "0", "300")]
        [InlineData("tab_zdy", "X", "", "500", "0")]
        [InlineData("tab_zdy", "  ", "", "500", "300")]
        [InlineData("tab_zdy", "A0", "", "500", "300")]
        public void RejectedInputWritesNothingAndKeepsDialogOpen(string tab, string name, string addl, string w, string h)
        {
            string before = File.ReadAllText(xmlpath);
            DialogResult result;
            bool open = Add(tab, f =>
            {
                // All four fields are set on either tab, so fields of the other tab cannot make a
                // case pass.
                Find<ComboBox>(f, "cmb_addleng").Text = addl;
                Find<TextBox>(f, "txt_tfname").Text = name;
                Find<Control>(f, "ii_w").Text = w;
                Find<Control>(f, "ii_h").Text = h;
            }, out result);

            Assert.True(open);
            Assert.Equal(before, File.ReadAllText(xmlpath));
        }
    }
}
