using System;
using System.Windows.Forms;

namespace DvmCvsViewer
{
    /// <summary>
    /// Modal progress dialog: starts Thr once it is shown and closes itself when Thr has ended.
    /// The worker reports through pgDelegate (percent) and lbDelegate (text) with Invoke.
    /// </summary>
    public partial class Wait : Form
    {
        public delegate void DelegateProgress( int percent );
        public delegate void DelegateLabel( string text );

        public DelegateProgress pgDelegate;
        public DelegateLabel lbDelegate;

        //The work that runs while the dialog is shown
        public System.Threading.Thread Thr;

        public Wait()
        {
            this.InitializeComponent();

            this.pgDelegate = new DelegateProgress(this.setProgress);
            this.lbDelegate = new DelegateLabel(this.setLabel);
        }

        public void setLabel( string text )
        {
            this.lblText.Text = text;
        }

        private void setProgress( int percent )
        {
            this.progressBar.Value = percent;
        }

        /// <summary>
        /// The handle exists once the dialog is shown, so the worker can call Invoke.
        /// </summary>
        private void Wait_Shown( object sender, EventArgs e )
        {
            this.Thr.Start();
            this.timer.Start();
        }

        private void timer_Tick( object sender, EventArgs e )
        {
            if ( !this.Thr.IsAlive )
            {
                this.timer.Stop();
                this.Close();
            }
        }
    }
}
