using System;
using MicroFour.StrataFrame.Application;
using MicroFour.StrataFrame.UI;
using MicroFour.StrataFrame.Data;
using MicroFour.StrataFrame.Messaging;

namespace UltraGridSampleCSharp {
	/// <summary>
	/// Entry point for the sample; all startup work runs through StrataFrame event handlers wired
	/// up in Main.
	/// </summary>
	internal static class Program {
		[STAThread]
		static void Main() {
			System.Windows.Forms.Application.EnableVisualStyles();

			// Handlers must be attached before RunApplication, which raises these events during
			// startup.
			StrataFrameApplication.ShowGateway += ShowGateway;
			StrataFrameApplication.InitializingApplication += InitApplication;
			StrataFrameApplication.SetDataSources += SetDataSources;
			StrataFrameApplication.UnhandledExceptionFound += UnhandledExceptionFound;
			StrataFrameApplication.ShowLoginAndInitializeForm += ShowLoginAndInitMainForm;

			StrataFrameApplication.RunApplication();
		}

		static void SetDataSources() {
			ConnectionManager.ApplicationKey = "UltraGridSampleCSharp";
			ConnectionManager.ApplicationDefaultTitle = "UltraGridSampleCSharp Connection";
			ConnectionManager.ApplicationDefaultDescription = "This application connection is used by UltraGridSampleCSharp";
			// The empty first argument adds this required SQL Server source as the default
			// connection, with "MyDatabase" as its database.
			ConnectionManager.AddRequiredDataSourceItem("", "SQL Connection", global::MicroFour.StrataFrame.Data.DataSourceTypeOptions.SqlServer, "MyDatabase", "This connection is used by UltraGridSampleCSharp.");
			// Runs after the key and required items are set, because it resolves connections from
			// them.
			ConnectionManager.SetConnections();
		}

		/// <summary>
		/// Controls whether the application connection screen is shown after the main form has closed.
		/// </summary>
		static void ShowGateway(ShowGatewayEventArgs e) {
			// to not run the connection screen, use this command:
			e.ShowGatewayAfterMainFormClose = false;
		}

		/// <summary>
		/// This method is run before the main form is shown.
		/// </summary>
		static void ShowLoginAndInitMainForm(ShowLoginAndInitFormEventArgs e) {
		}

		/// <summary>
		/// This method is called after the login validation and before the main form is shown.
		/// </summary>
		static void InitApplication(InitializingApplicationEventArgs e) {
			e.Forms.Add(typeof(MyForm));

			// MessageKeyType is set before the locale is looked up, so localized messages use
			// these settings.
			Localization.MessageKeyType = MessageKeyDataType.None;
			Localization.MessageLocaleID = Localization.GetActiveLanguage("UltraGridSampleCSharp", "", false);
		}

		/// <summary>
		/// Hook an event to this method to catch unhandled exceptions.
		/// </summary>
		static void UnhandledExceptionFound(UnhandledExceptionFoundEventArgs e) {
		}
	}
}
