using System.Windows.Forms;
using System.ComponentModel;

namespace UltraGridSampleCSharp
{
    public class MyBaseForm : MicroFour.StrataFrame.UI.Windows.Forms.StandardForm
    {
        private System.ComponentModel.IContainer components = null;
        public MyBaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Layouts are saved after the base closing logic runs, and only if no handler cancels
        /// the close, since saving unbinds the grids.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel)
            {
                RecursivelyIterateControls(this);
            }
        }


        /// <summary>
        /// Depth-first walk over child controls, saving each MyBaseUltraGrid found.
        /// </summary>
        private void RecursivelyIterateControls(Control currentControl)
        {

            foreach (Control myControl in currentControl.Controls)
            {
                if (myControl is MyBaseUltraGrid grid)
                {
                    grid.SaveGridLayoutAndLeave(grid);
                }
                else
                {
                    // Children of a grid are not searched; only non-grid containers are descended
                    // into.
                    if (myControl.Controls.Count > 0)
                    {
                        RecursivelyIterateControls(myControl);
                    }
                }
            }
        }
        #region " Windows Form Designer generated code "

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // MyBaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 390);
            this.Name = "MyBaseForm";
            this.Text = "MyBaseForm";
            this.ResumeLayout(false);
        }
        #endregion

    }
}
