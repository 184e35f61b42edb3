using System;
using System.Windows.Forms;

namespace DvmCvsViewer
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public partial class About : Form
    {
        public About()
        {
            this.InitializeComponent();

            this.lblProduct.Text = Application.ProductName;
            this.lblVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
