/*
 * Dialog that adds a named width/height entry to an XML file. The standard tab derives the size
 * from a base size and an extension fraction, the custom tab takes sizes directly, and the name is
 * checked against dt before XmlOpreate.XMLCreateNode writes a TFitem node with W and H.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ArxDbData;

namespace valsaNor
{
    public partial class Frm_AddTF : Form
    {
        Dictionary<string, int> dicdef;
        DataTable dt;
        string tfxmlpath;

        public Frm_AddTF(DataTable dttfs,string xmlpath)
        {
            dt = dttfs;
            tfxmlpath = xmlpath;
            InitializeComponent();
        }

        private void Frm_AddTF_Load(object sender, EventArgs e)
        {
            cmb_jbtf.SelectedIndex = 0;
            cmb_addleng.SelectedIndex = 0;
            ii_w.Text = "0";
            ii_h.Value = 0;

        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            // The branch follows the selected tab's Name, so any tab not named tab_bz takes the
            // custom branch.
            string tabname = tabControl1.SelectedTab.Name;
            string xmlpathname = "";
            string name = "";
            string width = ""; string height = "";
            if (tabname == "tab_bz")
            {
                xmlpathname = "StandardTF";
                string jbtf = cmb_jbtf.Text;
                string addl = cmb_addleng.Text;
                name = cmb_jbtf.Text + "+" + addl;
                double al = 0;
                // cmb_addleng is editable, so typed text may not parse.
                if(!double.TryParse(addl,out al))
                {
                    MessageBox.Show("加长长度是须为数字！", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                height = PubPrintingClass.DicAdef_h[jbtf].ToString();
                // Only the width is extended, and it is rounded up. A base width of 100 with 0.125
                // gives 112.5, rounded up to 113.
                width = Math.Ceiling(PubPrintingClass.DicAdef_w[jbtf]*(1+al)).ToString();
            }
            else
            {
                xmlpathname = "CustomTF";
                name = txt_tfname.Text.Trim();
                if(ii_w.Value<=0||ii_h.Value<=0)
                {
                    MessageBox.Show("长宽均需大于0mm", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                 width = ii_w.Text; height = ii_h.Text;
            }
            // The standard name always contains "+", so this check only affects the custom tab,
            // and there it runs after the size check.
            if (name.Trim() == "")
            {
                MessageBox.Show("图幅名称不能为空！", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                // Quotes are doubled for the filter syntax, so A'1 is matched as 'A''1'.
                var r = dt.Select("name='" + name.Replace("'", "''") + "'");
                if (r != null && r.Length > 0)
                {
                    MessageBox.Show("图幅名称已存在！", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("W", width);
                    dic.Add("H", height);
                    bool res = XmlOpreate.XMLCreateNode(tfxmlpath, xmlpathname, "TFitem", name, dic);
                    // Setting DialogResult closes the modal dialog. If the write fails, the form
                    // stays open and no message is shown.
                    if (res)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
        }
    }
}
