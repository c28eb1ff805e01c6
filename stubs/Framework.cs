// Stand-in for the application framework (namespaces MicroFour.StrataFrame.*), written from the
// calls in src/: the start-up events, the connection settings, business objects that hold their
// rows in a DataTable, their binding source, the form that loads them, the localization settings,
// and a plain header and tool strip. SQL Server can't be had here: SqlServer data sources are
// handed to MariaDB through MySqlConnector. There is no connection screen and no login.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MicroFour.StrataFrame.Business;
using MicroFour.StrataFrame.Data;
using MicroFour.StrataFrame.UI;
using MicroFour.StrataFrame.UI.Windows.Forms;
using MySqlConnector;

namespace MicroFour.StrataFrame.Application
{
    public class ShowGatewayEventArgs : EventArgs
    {
        public bool ShowGatewayAfterMainFormClose { get; set; } = true;
    }

    public class ShowLoginAndInitFormEventArgs : EventArgs
    {
    }

    public class InitializingApplicationEventArgs : EventArgs
    {
        /// <summary>The forms of the application; the first is created and run as the main form.</summary>
        public List<Type> Forms { get; } = new List<Type>();
    }

    public class UnhandledExceptionFoundEventArgs : EventArgs
    {
        public UnhandledExceptionFoundEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    public static class StrataFrameApplication
    {
        public static event Action SetDataSources;
        public static event Action<ShowLoginAndInitFormEventArgs> ShowLoginAndInitializeForm;
        public static event Action<InitializingApplicationEventArgs> InitializingApplication;
        public static event Action<ShowGatewayEventArgs> ShowGateway;
        public static event Action<UnhandledExceptionFoundEventArgs> UnhandledExceptionFound;

        static StrataFrameApplication()
        {
            System.Windows.Forms.Application.ThreadException += (sender, e) => OnUnhandledException(e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => OnUnhandledException((Exception)e.ExceptionObject);
        }

        /// <summary>
        /// Sets the data sources, then runs the main form until it closes; while ShowGateway leaves
        /// ShowGatewayAfterMainFormClose set, the application starts over at the login.
        /// </summary>
        public static void RunApplication()
        {
            try
            {
                SetDataSources?.Invoke();
                ShowGatewayEventArgs gateway = new ShowGatewayEventArgs();
                do
                {
                    ShowLoginAndInitializeForm?.Invoke(new ShowLoginAndInitFormEventArgs());
                    InitializingApplicationEventArgs init = new InitializingApplicationEventArgs();
                    InitializingApplication?.Invoke(init);
                    System.Windows.Forms.Application.Run((Form)Activator.CreateInstance(init.Forms[0]));
                    ShowGateway?.Invoke(gateway);
                } while (gateway.ShowGatewayAfterMainFormClose);
            }
            catch (Exception ex)
            {
                OnUnhandledException(ex);
            }
        }

        private static void OnUnhandledException(Exception exception)
        {
            UnhandledExceptionFound?.Invoke(new UnhandledExceptionFoundEventArgs(exception));
        }
    }
}

namespace MicroFour.StrataFrame.Data
{
    public enum DataSourceTypeOptions { SqlServer }

    public static class ConnectionManager
    {
        private static readonly Dictionary<string, (string Title, string Database)> requiredItems = new Dictionary<string, (string, string)>();

        public static string ApplicationKey { get; set; }
        public static string ApplicationDefaultTitle { get; set; }
        public static string ApplicationDefaultDescription { get; set; }

        /// <summary>The connection string of each data source by its key; "" is the default source.</summary>
        internal static Dictionary<string, string> DataSources { get; } = new Dictionary<string, string>();

        public static void AddRequiredDataSourceItem(string key, string title, DataSourceTypeOptions type, string database, string description)
        {
            requiredItems[key] = (title, database);
        }

        /// <summary>
        /// Gives each required item the server of the connection setting named after its database
        /// (App.config), on MariaDB.
        /// </summary>
        public static void SetConnections()
        {
            foreach (KeyValuePair<string, (string Title, string Database)> item in requiredItems)
            {
                ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[item.Value.Database];
                if (setting == null)
                {
                    throw new ConfigurationErrorsException("The required data source \"" + item.Value.Title + "\" has no connection setting named \"" + item.Value.Database + "\".");
                }
                DataSources[item.Key] = new MySqlConnectionStringBuilder(setting.ConnectionString) { Database = item.Value.Database }.ConnectionString;
            }
        }
    }
}

namespace MicroFour.StrataFrame.Messaging
{
    public enum MessageKeyDataType { None }

    public static class Localization
    {
        public static MessageKeyDataType MessageKeyType { get; set; }
        public static int MessageLocaleID { get; set; }

        /// <summary>The locale id of the user's interface language; no other language is kept.</summary>
        public static int GetActiveLanguage(string applicationKey, string languageKey, bool askUser)
        {
            return CultureInfo.CurrentUICulture.LCID;
        }
    }
}

namespace MicroFour.StrataFrame.UI
{
    /// <summary>An object that a StandardForm raises ParentFormLoading on when it loads.</summary>
    public interface IInitOnFormLoad
    {
        delegate void ParentFormLoadingEventHandler();

        event ParentFormLoadingEventHandler ParentFormLoading;

        void OnParentFormLoading();
    }
}

namespace MicroFour.StrataFrame.Business
{
    public enum BusinessCloneDataType { ClearAndFillFromCompleteTable }

    public class BusinessLayer : Component, IInitOnFormLoad
    {
        private ContainerControl parentContainer;

        public BusinessLayer(IContainer container)
        {
            container.Add(this);
        }

        public DataTable CurrentDataTable { get; } = new DataTable();
        public string DataSourceKey { get; set; } = "";
        public ISynchronizeInvoke SynchronizingObject { get; set; }

        public event IInitOnFormLoad.ParentFormLoadingEventHandler ParentFormLoading;

        /// <summary>The form or control that holds this object; a StandardForm loads it.</summary>
        public ContainerControl ParentContainer
        {
            get { return parentContainer; }
            set
            {
                parentContainer = value;
                (value as StandardForm)?.ObjectsToInitOnLoad.Add(this);
            }
        }

        public void OnParentFormLoading()
        {
            ParentFormLoading?.Invoke();
        }

        /// <summary>Clears this object's rows and fills them from the source's whole table.</summary>
        public void CopyDataFrom(BusinessLayer source, BusinessCloneDataType cloneType)
        {
            DataTable rows = source.CurrentDataTable.Copy();
            CurrentDataTable.Clear();
            CurrentDataTable.Merge(rows);
        }

        /// <summary>Replaces the rows with those the command selects from this object's data source.</summary>
        protected void FillDataTable(DbCommand command)
        {
            using (MySqlConnection connection = new MySqlConnection(ConnectionManager.DataSources[DataSourceKey]))
            using (MySqlCommand mariaDbCommand = new MySqlCommand(command.CommandText, connection))
            {
                foreach (DbParameter parameter in command.Parameters)
                {
                    mariaDbCommand.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
                }
                connection.Open();
                using (MySqlDataReader reader = mariaDbCommand.ExecuteReader())
                {
                    CurrentDataTable.Clear();
                    CurrentDataTable.Load(reader);
                }
            }
        }
    }

    /// <summary>Binds to the rows of its business object, which stay the same table when refilled.</summary>
    public class BusinessBindingSource : BindingSource
    {
        private BusinessLayer businessObject;

        public BusinessBindingSource(IContainer container) : base(container)
        {
        }

        public Form ParentForm { get; set; }

        public BusinessLayer BusinessObject
        {
            get { return businessObject; }
            set
            {
                businessObject = value;
                DataSource = value.CurrentDataTable;
            }
        }
    }
}

namespace MicroFour.StrataFrame.UI.Windows.Forms
{
    public class StandardForm : Form
    {
        internal List<IInitOnFormLoad> ObjectsToInitOnLoad { get; } = new List<IInitOnFormLoad>();

        public BusinessLayer PrimaryBusinessObject { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            foreach (IInitOnFormLoad item in ObjectsToInitOnLoad)
            {
                item.OnParentFormLoading();
            }
            base.OnLoad(e);
        }
    }

    /// <summary>Plain stand-in for the form's header: a coloured band that holds what the form sets.</summary>
    public class GradientFormHeader : Panel
    {
        public GradientFormHeader(IContainer container)
        {
            container.Add(this);
            BackColor = SystemColors.ActiveCaption;
        }

        public ContainerControl ParentContainer { get; set; }
        public string PropertyToLocalize { get; set; }
    }

    /// <summary>Plain stand-in for the maintenance tool strip: an empty strip that holds what the form sets.</summary>
    public class MaintenanceFormToolStrip : ToolStrip
    {
        public ContainerControl ParentContainer { get; set; }
        public bool UseAlternateThemeColors { get; set; }
    }
}
