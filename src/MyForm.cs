/*
 * Shows customers in a grid that is bound through a binding source to the customers business
 * object. When that object raises ParentFormLoading, the handler fills it with customer rows,
 * copies them into the binding source's business object and refreshes the grid. Closing the form
 * runs the base form's layout save for this grid.
 */
using System;
using MicroFour.StrataFrame.UI.Windows.Forms;
using MicroFour.StrataFrame.Business;
using Infragistics.Win.UltraWinGrid;

namespace UltraGridSampleCSharp
{
    public class MyForm : MyBaseForm
    {

        protected GradientFormHeader GradientFormHeader1;
        protected System.Windows.Forms.ToolStripContainer ToolStripContainer1;
        protected MaintenanceFormToolStrip MaintenanceFormToolStrip1;

        private CustomersBO customersBO1;
        /// <summary>
        /// Its Version of "3", set in InitializeComponent, is part of the saved layout file name,
        /// so changing it stops an older saved layout from loading.
        /// </summary>
        private MyBaseUltraGrid grdCustomers;
        private MicroFour.StrataFrame.Business.BusinessBindingSource businessBindingSource1;
        #region " Windows Form Designer generated code "
        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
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
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance Appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand UltraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Customers", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_pk1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_pk");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_Company1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_Company");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_Prefix1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_Prefix");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_FirstName1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_FirstName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_MiddleName1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_MiddleName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_LastName1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_LastName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_Suffix1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_Suffix");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_Address11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_Address1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_Address21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_Address2");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_City1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_City");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_State1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_State");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_Postal1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_Postal");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_Country1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_Country");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_Email1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_Email");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_PhoneDay1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_PhoneDay");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_PhoneDayType1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_PhoneDayType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_PhoneNight1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_PhoneNight");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_PhoneNightType1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_PhoneNightType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_Created1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_Created");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cust_Version1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cust_Version");
            Infragistics.Win.Appearance Appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance40 = new Infragistics.Win.Appearance();
            this.GradientFormHeader1 = new MicroFour.StrataFrame.UI.Windows.Forms.GradientFormHeader(this.components);
            this.ToolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.grdCustomers = new MyBaseUltraGrid(this.components);
            this.businessBindingSource1 = new MicroFour.StrataFrame.Business.BusinessBindingSource(this.components);
            this.customersBO1 = new CustomersBO(this.components);
            this.MaintenanceFormToolStrip1 = new MicroFour.StrataFrame.UI.Windows.Forms.MaintenanceFormToolStrip();
            this.ToolStripContainer1.ContentPanel.SuspendLayout();
            this.ToolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.ToolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grdCustomers).BeginInit();
            this.SuspendLayout();
            // 
            // GradientFormHeader1
            // 
            this.GradientFormHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.GradientFormHeader1.Location = new System.Drawing.Point(0, 0);
            this.GradientFormHeader1.Name = "GradientFormHeader1";
            this.GradientFormHeader1.ParentContainer = this;
            this.GradientFormHeader1.PropertyToLocalize = "Title";
            this.GradientFormHeader1.Size = new System.Drawing.Size(575, 60);
            this.GradientFormHeader1.TabIndex = 0;
            // 
            // ToolStripContainer1
            // 
            // 
            // ToolStripContainer1.ContentPanel
            // 
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.grdCustomers);
            this.ToolStripContainer1.ContentPanel.Size = new System.Drawing.Size(575, 431);
            this.ToolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolStripContainer1.Location = new System.Drawing.Point(0, 60);
            this.ToolStripContainer1.Name = "ToolStripContainer1";
            this.ToolStripContainer1.Size = new System.Drawing.Size(575, 456);
            this.ToolStripContainer1.TabIndex = 1;
            this.ToolStripContainer1.Text = "ToolStripContainer1";
            // 
            // ToolStripContainer1.TopToolStripPanel
            // 
            this.ToolStripContainer1.TopToolStripPanel.Controls.Add(this.MaintenanceFormToolStrip1);
            // 
            // grdCustomers
            // 
            this.grdCustomers.DataSource = this.businessBindingSource1;
            Appearance11.BackColor = System.Drawing.SystemColors.Window;
            Appearance11.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdCustomers.DisplayLayout.Appearance = Appearance11;
            cust_pk1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_pk1.Header.VisiblePosition = 0;
            cust_pk1.Hidden = true;
            cust_Company1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_Company1.Header.VisiblePosition = 1;
            cust_Company1.Hidden = true;
            cust_Prefix1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_Prefix1.Header.Caption = "Prefix";
            cust_Prefix1.Header.VisiblePosition = 2;
            cust_Prefix1.Width = 58;
            cust_FirstName1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_FirstName1.Header.Caption = "First Name";
            cust_FirstName1.Header.VisiblePosition = 3;
            cust_FirstName1.Width = 169;
            cust_MiddleName1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_MiddleName1.Header.Caption = "Middle Name";
            cust_MiddleName1.Header.VisiblePosition = 4;
            cust_MiddleName1.Width = 114;
            cust_LastName1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_LastName1.Header.Caption = "Last Name";
            cust_LastName1.Header.VisiblePosition = 5;
            cust_LastName1.Width = 178;
            cust_Suffix1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_Suffix1.Header.VisiblePosition = 6;
            cust_Suffix1.Hidden = true;
            cust_Address11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_Address11.Header.VisiblePosition = 7;
            cust_Address11.Hidden = true;
            cust_Address21.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_Address21.Header.VisiblePosition = 8;
            cust_Address21.Hidden = true;
            cust_City1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_City1.Header.VisiblePosition = 9;
            cust_City1.Hidden = true;
            cust_State1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_State1.Header.VisiblePosition = 10;
            cust_State1.Hidden = true;
            cust_Postal1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_Postal1.Header.VisiblePosition = 11;
            cust_Postal1.Hidden = true;
            cust_Country1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_Country1.Header.VisiblePosition = 12;
            cust_Country1.Hidden = true;
            cust_Email1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_Email1.Header.VisiblePosition = 13;
            cust_Email1.Hidden = true;
            cust_PhoneDay1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_PhoneDay1.Header.VisiblePosition = 14;
            cust_PhoneDay1.Hidden = true;
            cust_PhoneDayType1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_PhoneDayType1.Header.VisiblePosition = 15;
            cust_PhoneDayType1.Hidden = true;
            cust_PhoneNight1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_PhoneNight1.Header.VisiblePosition = 16;
            cust_PhoneNight1.Hidden = true;
            cust_PhoneNightType1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_PhoneNightType1.Header.VisiblePosition = 17;
            cust_PhoneNightType1.Hidden = true;
            cust_Created1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_Created1.Header.VisiblePosition = 18;
            cust_Created1.Hidden = true;
            cust_Version1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            cust_Version1.Header.VisiblePosition = 19;
            cust_Version1.Hidden = true;
            UltraGridBand1.Columns.AddRange(new object[] { cust_pk1, cust_Company1, cust_Prefix1, cust_FirstName1, cust_MiddleName1, cust_LastName1, cust_Suffix1, cust_Address11, cust_Address21, cust_City1, cust_State1, cust_Postal1, cust_Country1, cust_Email1, cust_PhoneDay1, cust_PhoneDayType1, cust_PhoneNight1, cust_PhoneNightType1, cust_Created1, cust_Version1 });
            this.grdCustomers.DisplayLayout.BandsSerializer.Add(UltraGridBand1);
            this.grdCustomers.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdCustomers.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            Appearance1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            Appearance1.BackColor2 = System.Drawing.SystemColors.ControlDark;
            Appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            Appearance1.BorderColor = System.Drawing.SystemColors.Window;
            this.grdCustomers.DisplayLayout.GroupByBox.Appearance = Appearance1;
            Appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdCustomers.DisplayLayout.GroupByBox.BandLabelAppearance = Appearance2;
            this.grdCustomers.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            Appearance3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            Appearance3.BackColor2 = System.Drawing.SystemColors.Control;
            Appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            Appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdCustomers.DisplayLayout.GroupByBox.PromptAppearance = Appearance3;
            this.grdCustomers.DisplayLayout.MaxColScrollRegions = 1;
            this.grdCustomers.DisplayLayout.MaxRowScrollRegions = 1;
            Appearance4.BackColor = System.Drawing.SystemColors.Window;
            Appearance4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdCustomers.DisplayLayout.Override.ActiveCellAppearance = Appearance4;
            Appearance5.BackColor = System.Drawing.SystemColors.Highlight;
            Appearance5.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdCustomers.DisplayLayout.Override.ActiveRowAppearance = Appearance5;
            this.grdCustomers.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.grdCustomers.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            Appearance6.BackColor = System.Drawing.SystemColors.Window;
            this.grdCustomers.DisplayLayout.Override.CardAreaAppearance = Appearance6;
            Appearance7.BorderColor = System.Drawing.Color.Silver;
            Appearance7.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.grdCustomers.DisplayLayout.Override.CellAppearance = Appearance7;
            this.grdCustomers.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.grdCustomers.DisplayLayout.Override.CellPadding = 0;
            Appearance8.BackColor = System.Drawing.SystemColors.Control;
            Appearance8.BackColor2 = System.Drawing.SystemColors.ControlDark;
            Appearance8.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            Appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            Appearance8.BorderColor = System.Drawing.SystemColors.Window;
            this.grdCustomers.DisplayLayout.Override.GroupByRowAppearance = Appearance8;
            Appearance9.TextHAlignAsString = "Left";
            this.grdCustomers.DisplayLayout.Override.HeaderAppearance = Appearance9;
            this.grdCustomers.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.grdCustomers.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            Appearance10.BackColor = System.Drawing.SystemColors.Window;
            Appearance10.BorderColor = System.Drawing.Color.Silver;
            this.grdCustomers.DisplayLayout.Override.RowAppearance = Appearance10;
            this.grdCustomers.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            Appearance40.BackColor = System.Drawing.SystemColors.ControlLight;
            this.grdCustomers.DisplayLayout.Override.TemplateAddRowAppearance = Appearance40;
            this.grdCustomers.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdCustomers.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdCustomers.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdCustomers.Location = new System.Drawing.Point(12, 13);
            this.grdCustomers.Name = "grdCustomers";
            this.grdCustomers.Size = new System.Drawing.Size(550, 406);
            this.grdCustomers.TabIndex = 0;
            this.grdCustomers.Text = "myBaseUltraGrid1";
            this.grdCustomers.Version = "3";
            // 
            // businessBindingSource1
            // 
            this.businessBindingSource1.BusinessObject = this.customersBO1;
            this.businessBindingSource1.ParentForm = this;
            // 
            // customersBO1
            // 
            this.customersBO1.ParentContainer = this;
            this.customersBO1.SynchronizingObject = this;
            this.customersBO1.ParentFormLoading += new MicroFour.StrataFrame.UI.IInitOnFormLoad.ParentFormLoadingEventHandler(this.customersBO1_ParentFormLoading);
            // 
            // MaintenanceFormToolStrip1
            // 
            this.MaintenanceFormToolStrip1.AllowMerge = false;
            this.MaintenanceFormToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.MaintenanceFormToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MaintenanceFormToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.MaintenanceFormToolStrip1.Name = "MaintenanceFormToolStrip1";
            this.MaintenanceFormToolStrip1.ParentContainer = this;
            this.MaintenanceFormToolStrip1.Size = new System.Drawing.Size(575, 25);
            this.MaintenanceFormToolStrip1.Stretch = true;
            this.MaintenanceFormToolStrip1.TabIndex = 0;
            this.MaintenanceFormToolStrip1.Text = "MaintenanceFormToolStrip1";
            this.MaintenanceFormToolStrip1.UseAlternateThemeColors = true;
            // 
            // MyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 516);
            this.Controls.Add(this.ToolStripContainer1);
            this.Controls.Add(this.GradientFormHeader1);
            this.Name = "MyForm";
            this.PrimaryBusinessObject = this.customersBO1;
            this.Text = "MyForm";
            this.ToolStripContainer1.ContentPanel.ResumeLayout(false);
            this.ToolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.ToolStripContainer1.TopToolStripPanel.PerformLayout();
            this.ToolStripContainer1.ResumeLayout(false);
            this.ToolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.grdCustomers).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;
        public MyForm()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Runs when customersBO1 raises ParentFormLoading, as wired in InitializeComponent.
        /// </summary>
        private void customersBO1_ParentFormLoading()
        {
            customersBO1.FillTop100();
            businessBindingSource1.BusinessObject.CopyDataFrom(customersBO1, BusinessCloneDataType.ClearAndFillFromCompleteTable);
            grdCustomers.Refresh();
        }
    }
}
