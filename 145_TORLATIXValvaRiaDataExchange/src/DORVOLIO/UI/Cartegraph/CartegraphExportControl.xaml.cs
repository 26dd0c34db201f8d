/*
 * Runs a Cartegraph export from a WPF user control. Load builds an exchange context and fills its
 * config with connection details for the user, meta and system databases, plus the first project's
 * path. It then runs the export handler on a background task. Progress events and log lines from
 * that task are marshalled to the UI thread through the Dispatcher before they touch the progress
 * bar or the rich text log. When the task ends, one of two continuations writes a result line and
 * sets the host form's buttons. SetDatabaseProperties, which Load does not call, fills connection
 * properties from the existing-databases table.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph
{
	public partial class CartegraphExportControl : UserControl, IAMEControl
	{
		private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph.CartegraphExportControl";

		/// <summary>
		/// Host form whose button visibility and ImportCompleted flag are set by Load and its task
		/// continuations.
		/// </summary>
		private readonly CartegraphForm _form;

		public CartegraphExportControl(CartegraphForm cartegraphForm)
		{
			_form = cartegraphForm;
			InitializeComponent();
		}

		/// <summary>
		/// This control offers no step navigation, so every call throws NotSupportedException.
		/// </summary>
		public bool Next(Action success = null)
		{
			throw new NotSupportedException();
		}

		public void Load(DORVOLIOConfig config)
		{
			// The config must be a CartegraphConfig, or this cast throws InvalidCastException.
			var cart = (CartegraphConfig)config;

			// While the export runs only the fourth button is shown; the failure continuation sets
			// this same state again.
			_form.SetVisibilityButtons(false, false, false, true);
			var factory = new DataExchangeHandlerFactory();
			var context = new DataExchangeContext("CARTEGRAPH");
			if (context == null)
			{
				throw new Exception("Exchange context was not intialized!");
			}

			var standardName = context.StandardName;
			var standard = factory.GetExportHandler(standardName);
			// EstimateRequest runs on the calling thread before ProgressUpdate is attached, so any
			// progress it raises does not reach the bar.
			standard.EstimateRequest(context);
			context.ProgressInfo.ProgressUpdated += ProgressUpdate;
			context.Logger = new DataExchangeLogger(RichTextBoxProgressLogUpdate);
			var dbConProp = new DbConnectionProperties();
			PrepareDbConnection(dbConProp);
			// ProjectPath is read from the first PROJECT row; First throws
			// InvalidOperationException if the user database holds no project.
			context.SetConfig(new CartegraphExportConfig
			{
				DatabaseConnection = dbConProp,
				CartegraphService = cart.CartegraphService,
				ProjectPath = TORLATIXCommon.Application.Environment.UserDatabase.Entity.PROJECT.First().PRJ_Path,
				CoordinateSystem = cart.CoordinateSystem
			});
			// The task is created unstarted so that both continuations are attached before
			// HandleRequest can run; Start comes last.
			var task = new Task(() =>
			{
				standard.HandleRequest(context);
			});

			// Runs only when HandleRequest threw. Task wraps that error in an AggregateException,
			// so the message shown is the inner exception's.
			task.ContinueWith(x => Dispatcher.Invoke(() =>
			{
				RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "CartegraphExportFailed", "Export failed"));
				RichTextBoxProgressLog.AppendText("\r\n");
				RichTextBoxProgressLog.AppendText(x.Exception?.InnerException?.Message);
				_form.SetVisibilityButtons(false, false, false, true);
			}), TaskContinuationOptions.OnlyOnFaulted);

			// Runs only on success; it marks the form's ImportCompleted and leaves only the third
			// button visible.
			task.ContinueWith(x => Dispatcher.Invoke(() =>
			{
				RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "CartegraphExportCompleted", "Export completed"));
				RichTextBoxProgressLog.AppendText("\r\n");
				_form.ImportCompleted = true;
				_form.SetVisibilityButtons(false, false, true, false);
			}), TaskContinuationOptions.OnlyOnRanToCompletion);

			task.Start();
		}

		/// <summary>
		/// Raised from the export thread. Invoke blocks that thread until the bar's Value and
		/// Maximum are updated.
		/// </summary>
		private void ProgressUpdate(DataExchangeProgressInfo obj)
		{
			Dispatcher.Invoke(() =>
			{
				ProgressBarExport.Value = obj.CurrentStep;
				ProgressBarExport.Maximum = obj.StepsCount;
			});
		}

		/// <summary>
		/// Logger callback for DataExchangeLogger. Null or empty text is dropped; other text
		/// becomes one line, red when error is true and black otherwise.
		/// </summary>
		private void RichTextBoxProgressLogUpdate(string text, bool error)
		{
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			
			Dispatcher.Invoke(() =>
			{
				// The range starts and ends at ContentEnd, so setting Text appends the line at the
				// end of the document, and the foreground is applied to that range.
				new TextRange(RichTextBoxProgressLog.Document.ContentEnd, RichTextBoxProgressLog.Document.ContentEnd) { Text = text + "\r\n" }.ApplyPropertyValue(TextElement.ForegroundProperty, error ? Brushes.Red : Brushes.Black);
			});
		}

		/// <summary>
		/// Copies database name, server, credentials, type, authentication and options for three
		/// connections: the user database, the meta database and the system connector, all read
		/// from the current application environment.
		/// </summary>
		private void PrepareDbConnection(DbConnectionProperties dbConProp)
		{
			dbConProp.WcuserDatabase = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.DatabaseName;
			dbConProp.WcuserServer = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.DataSource;
			dbConProp.WcuserUsername = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.UserName;
			dbConProp.WcuserPassword = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.Password;
			dbConProp.WcuserDbType = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.DatabaseType;
			dbConProp.WcuserAutentication = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.Authentication;
			dbConProp.WcuserOptions = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.Options;
			dbConProp.WcmetaDatabase = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.DatabaseName;
			dbConProp.WcmetaServer = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.DataSource;
			dbConProp.WcmetaUsername = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.UserName;
			dbConProp.WcmetaPassword = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.Password;
			dbConProp.WcmetaDbType = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.DatabaseType;
			dbConProp.WcmetaAutentication = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.Authentication;
			dbConProp.WcmetaOptions = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.Options;
			dbConProp.WcsysDatabase = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseName;
			dbConProp.WcsysServer = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DataSource;
			dbConProp.WcsysUsername = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.UserName;
			dbConProp.WcsysPassword = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Password;
			dbConProp.WcsysDbType = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseType;
			dbConProp.WcsysAutentication = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Authentication;
			dbConProp.WcsysOptions = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Options;
		}

		/// <summary>
		/// Finds the row whose PDIR_Key equals sSelectedDatabase and stores its PDIR_PK in
		/// fileName.CurrentProject. Then it reads the rows whose first column equals
		/// CurrentProject. Returns the PDIR_Key read, or an empty string when no row matched. If no
		/// row has the key, CurrentProject keeps its earlier value and the second lookup uses it.
		/// </summary>
		public string SetDatabaseProperties(string sSelectedDatabase, DbConnectionProperties connectionProperties,
			FileName fileName, ErrorLogger errorLogger)
		{
			var db = new CreateDatabase();
			string metaPath = string.Empty, pdirKey = string.Empty;
			TORLATIX.Data.DatabaseType wcUserDbType = TORLATIX.Data.DatabaseType.NOTSUPPORTED;
			string wcUserServer = string.Empty, dataSource = string.Empty;
			string wcUserUsername = string.Empty, wcUserPassword = string.Empty;
			string wcAuthentication = string.Empty, pdirGuidKey = string.Empty;
			var existingdatabases = fileName.ExistingDatabases;
			var currentproject = existingdatabases.Rows.Cast<DataRow>().Where(f => (string)f["PDIR_Key"] == sSelectedDatabase).ToArray();
			// With several matching rows the last one wins, both here and in the second loop.
			foreach (DataRow selCatRow in currentproject)
			{
				fileName.CurrentProject = selCatRow["PDIR_PK"].ToString();
				pdirGuidKey = selCatRow["PDIR_Key"].ToString();
			}
			var selRow = existingdatabases.Rows.Cast<DataRow>().Where(row => fileName.CurrentProject == row[0].ToString());
			foreach (DataRow row in selRow)
			{
				pdirKey = row["PDIR_Key"].ToString();
				sSelectedDatabase = row["PDIR_Database"].ToString();
				wcUserDbType = TORLATIX.Data.DataExchange.TypeConverter.SetDbType(row["PDIR_DatabaseType"].ToString());
				dataSource = row["PDIR_ServerOrPath"].ToString();
				string wcService = row["PDIR_Service"].ToString();
				// Example: server "SRV01" with service "SQLEXPRESS" gives "SRV01\SQLEXPRESS"; a
				// blank or whitespace service leaves the server as it is.
				if (wcService.Trim() != "")
					dataSource = dataSource + "\\" + wcService;
				metaPath = row["PDIR_GUID_REF"].ToString();
				wcUserServer = row["PDIR_User"].ToString();
				wcUserUsername = row["PDIR_Password"].ToString();
				wcUserPassword = row["PDIR_Authentication"].ToString();
				wcAuthentication = row["PDIR_DatabaseOption"].ToString();
			}
			// sSelectedDatabase holds the row's PDIR_Database if a row matched, and the caller's
			// value otherwise. With no matching row the properties are left unchanged.
			if (!string.IsNullOrEmpty(pdirKey) && !string.IsNullOrEmpty(sSelectedDatabase))
			{
				connectionProperties.WcuserKey = pdirGuidKey;
				connectionProperties.WcuserDatabase = sSelectedDatabase;
				connectionProperties.WcuserServer = dataSource;
				connectionProperties.WcuserUsername = wcUserServer;
				connectionProperties.WcuserPassword = wcUserUsername;
				connectionProperties.WcuserDbType = wcUserDbType;
				connectionProperties.WcuserAutentication =
					TORLATIX.Data.DataExchange.TypeConverter.GetAuthenticationType(wcUserPassword);
				connectionProperties.WcuserOptions = wcAuthentication;
				// The meta database lookup runs only when a row was found and applied above.
				db.GetMetaDatabaseName(metaPath, connectionProperties, errorLogger);
			}

			// When the row points at the open project (its PRJ_PK text equals PDIR_GUID_REF) and
			// that project's NasSync is active, both the user and meta servers are replaced by the
			// open project's live data source, overriding the server set above.
			if (WCProject.CurrentProject != null &&
			    WCProject.CurrentProject.ThisProject.PRJ_PK.ToString() == metaPath &&
			    WCProject.CurrentProject.UserDatabase.NasSync != null &&
			    WCProject.CurrentProject.UserDatabase.NasSync.IsActive)
			{
				connectionProperties.WcuserServer = WCProject.CurrentProject.UserDatabase.Connector.Connector.InformationEx
					.DataSource;
				connectionProperties.WcmetaServer = connectionProperties.WcuserServer;
			}
			
			return pdirKey;
		}
	}
}
