using System;
using System.Collections;
using System.Windows.Forms;

namespace DvmCvsViewer
{
    /// <summary>
    /// Lets the user choose the folder and which of its aliases to load.
    /// </summary>
    public partial class OpenDialog : Form
    {
        //The folder whose aliases are listed
        private string listedFolder;

        public OpenDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The folder the files are in. Setting it lists the folder's aliases.
        /// </summary>
        public string Folder
        {
            get
            {
                return this.txtFolder.Text;
            }
            set
            {
                this.txtFolder.Text = value;
                this.listAliases();
            }
        }

        /// <summary>
        /// The checked aliases. Setting it checks the listed aliases among the given ones.
        /// </summary>
        public string[] AliasNames
        {
            get
            {
                ArrayList names = new ArrayList();
                foreach ( object item in this.aliasListBox.CheckedItems )
                {
                    names.Add(item);
                }
                return ( string[] ) names.ToArray(typeof(string));
            }
            set
            {
                for ( int i = 0; i < this.aliasListBox.Items.Count; i++ )
                {
                    this.aliasListBox.SetItemChecked(i, Array.IndexOf(value, this.aliasListBox.Items[ i ]) != -1);
                }
            }
        }

        /// <summary>
        /// Fills the list with the aliases of the folder.
        /// </summary>
        private void listAliases()
        {
            this.listedFolder = this.txtFolder.Text;
            this.aliasListBox.Items.Clear();

            try
            {
                FileSystem.FileSystem filesystem = new FileSystem.FileSystem();
                this.aliasListBox.Items.AddRange(filesystem.getAliasFromFolder(this.txtFolder.Text));
            }
            catch ( Exception e )
            {
                MessageBox.Show(e.Message);
            }
        }

        private void txtFolder_Leave( object sender, EventArgs e )
        {
            if ( this.txtFolder.Text != this.listedFolder )
                this.listAliases();
        }

        private void btnBrowse_Click( object sender, EventArgs e )
        {
            this.folderBrowserDialog.SelectedPath = this.txtFolder.Text;

            if ( this.folderBrowserDialog.ShowDialog() == DialogResult.OK )
            {
                this.Folder = this.folderBrowserDialog.SelectedPath;
            }
        }
    }
}
