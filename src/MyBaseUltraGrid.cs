using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using Infragistics.Win.UltraWinGrid;
using MicroFour.StrataFrame.UI.Windows.Forms;
using MicroFour.StrataFrame.Business;

namespace UltraGridSampleCSharp
{
    /// <summary>
    /// Grid that restores its column layout from Layouts\Form_Grid_Version.xml on load and saves it
    /// there on close; changing Version orphans older files.
    /// </summary>
    public class MyBaseUltraGrid : Infragistics.Win.UltraWinGrid.UltraGrid
    {
        //UserControl overrides Dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            // 
            // MyBaseUltraGrid
            // 
            base.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.MyBaseUltraGrid_InitializeLayout);
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }

        private string _Version = "";
        public MyBaseUltraGrid()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        public MyBaseUltraGrid(IContainer container)
        {
            ///Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            InitializeComponent();
        }

        private void MyBaseUltraGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // In design mode the path stays empty, so the load below fails and is swallowed,
            // leaving the designer's layout untouched.
            string strPath = string.Empty;
            //Layouts are NOT Saved to IDE when Grid is used by Client
            if (!DesignMode)
            {
                // With form "MyForm", grid "grdCustomers" and Version "3" this gives
                // ...\Layouts\MyForm_grdCustomers_3.xml. FindForm() must return a form here, so
                // the grid has to be sited on one before layout initializes.
                strPath = Application.StartupPath + @"\Layouts\" + FindForm().Name + "_" + Name + "_" + Version + @".xml";
            }
            try
            {
                // A missing or unreadable file is ignored, so the first run, or the first run
                // after a Version change, keeps the designed layout.
                DisplayLayout.LoadFromXml(strPath);
            }
            catch (Exception ex)
            {
            } //Don't Care a Little Bit
        }

        //################# PROPERTIES #################
        [System.ComponentModel.Category("MyCompany: Grid's Version"), System.ComponentModel.Description("Change Version to reset Grid Layout at Client, so if you make changes in the source (new column, etc), it will be deployed.")]
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        /// <summary>
        /// Saves the layout of the grid passed in under this instance's Version, then unbinds this
        /// grid.
        /// </summary>
        public void SaveGridLayoutAndLeave(Infragistics.Win.UltraWinGrid.UltraGrid grid)
        {
            string strExecutablePath = Application.StartupPath + @"\Layouts";

            // Directory creation failures are swallowed; GetFiles below will then throw, because
            // nothing guards it.
            if (strExecutablePath != string.Empty && Directory.Exists(strExecutablePath) == false)
            {
                try
                {
                    Directory.CreateDirectory(strExecutablePath);
                }
                catch (System.Exception ex)
                {
                }
            }

            //File Path is:
            //  Execute
            //  Form.Name_UltraGridName_Version.xml

            //Delete the Old Layouts if Version is different
            string[] files = Directory.GetFiles(strExecutablePath, grid.FindForm().Name + "_" + grid.Name + "_*.xml");
            // Every file for this form and grid is deleted whatever its version, including the
            // current one, so exactly one file remains after the save. A match with more "_" parts
            // is left: it belongs to another grid ("grd" also matches "MyForm_grd_x_3.xml"), or to
            // a Version that holds "_".
            int layoutNameParts = (grid.FindForm().Name + "_" + grid.Name + "_").Split('_').Length;
            for (int i = 0; i < files.Length; i++)
            {
                string filePath = files[i];
                if (Path.GetFileName(filePath).Split('_').Length == layoutNameParts)
                {
                    File.Delete(filePath);
                }
            }

            //Save the Layout
            string strPath = strExecutablePath + @"\" + grid.FindForm().Name + "_" + grid.Name + "_" + Version + @".xml";
            try
            {
                // PropertyCategories.All writes the full layout, not just column order and widths.
                grid.DisplayLayout.SaveAsXml(strPath, PropertyCategories.All);
            }
            catch (System.Exception ex)
            {
            }

            // Unbinding runs after the save so the saved layout still reflects the bound columns.
            DataSource = null;
        }

    }
}
