/*
 * Gives the host typed get/set access to Cityworks export settings; every value lives only in the
 * controls built by InitializeComponent, with no fields of its own. One tab holds the Cityworks
 * server URL, user, password, media path, entity type and work order template. The other tab holds
 * two matching groups of connection settings, one for the user database and one for the meta
 * database. Text settings read and write the text boxes directly, while the database-type and
 * authentication settings go through combo boxes whose lists the caller must supply first through
 * SetDatabaseTypes and SetAuthenticationTypes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace TORLATIX.ServiceHost
{
    public  partial  class CityworksExportPanel : UserControl
    {
        /// <summary>
        /// The properties below reach straight into the controls, so none of them can be used
        /// before InitializeComponent has created those controls.
        /// </summary>
        public CityworksExportPanel()
        {
            InitializeComponent();
        }

        #region "general properties"

        /// <summary>
        /// Returns the box's text as typed, with no trimming, URL check or default, so an empty box
        /// yields an empty string.
        /// </summary>
        public string CitiworksServerURL
        {
            get
            {
                return this.tbServerUrl.Text;
            }
            set
            {
                tbServerUrl.Text = value;
            }
        }

        public string CityworksUser
        {
            get
            {
                return this.tbUser.Text;
            }
            set
            {
                tbUser.Text = value;
            }
        }

        /// <summary>
        /// The '*' PasswordChar masks the value only on screen; this property reads and writes the
        /// plain text.
        /// </summary>
        public string CitiworksPassword
        {
            get
            {
                return this.tbPassword.Text;
            }
            set
            {
                tbPassword.Text = value;
            }
        }

        public string CitiworksMediaPath
        {
            get
            {
                return this.tbServerMediaPath.Text;
            }
            set
            {
                tbServerMediaPath.Text = value;
            }
        }

        public string EntityType
        {
            get
            {
                return this.tbEntityType.Text;
            }
            set
            {
                this.tbEntityType.Text = value;
            }
        }

        public string WorkOrderTemplate
        {
            get
            {
                return this.tbWorkOrderTemplate.Text;
            }
            set
            {
                this.tbWorkOrderTemplate.Text = value;
            }
        }
        #endregion

        #region "source database properties"

        #region "user database"
        /// <summary>
        /// The designer binds these combos with ValueMember "Value", and the getter unboxes
        /// SelectedValue, so a selected item must carry a DatabaseType value; with no selection, or
        /// a value of another type, the cast throws instead of returning a default.
        /// </summary>
        public DatabaseType SrcDatabaseType
        {
            get
            {
                return (DatabaseType)this.comboSrcUserDBType.SelectedValue;
            }
            set
            {
                this.comboSrcUserDBType.SelectedValue = value;
            }
        }

        /// <summary>
        /// This box is narrower than its neighbours (136 instead of 170 wide) so that the "..."
        /// button fits beside it.
        /// </summary>
        public string SrcUserServerOrPath
        {
            get
            {
                return this.textSrcUserServerOrPath.Text;
            }
            set
            {
                this.textSrcUserServerOrPath.Text = value;
            }
        }

        public string SrcUserService
        {
            get
            {
                return this.textSrcUserService.Text;
            }
            set
            {
                this.textSrcUserService.Text = value;
            }
        }

        public string SrcUserDatabase
        {
            get
            {
                return this.textSrcUserDatabase.Text;
            }
            set
            {
                this.textSrcUserDatabase.Text = value;
            }
        }

        /// <summary>
        /// Same unboxing rule as SrcDatabaseType: the authentication combo must already hold a
        /// selected item whose value is an AuthenticationType.
        /// </summary>
        public AuthenticationType SrcUserAuthentication
        {
            get
            {
                return (AuthenticationType)this.comboSrcUserAuthentication.SelectedValue;
            }
            set
            {
                this.comboSrcUserAuthentication.SelectedValue = value;
            }
        }

        public string SrcUserName
        {
            get
            {
                return this.textSrcUserName.Text;
            }
            set
            {
                this.textSrcUserName.Text = value;
            }
        }

        public string SrcUserPassword
        {
            get
            {
                return this.textSrcUserPassword.Text;
            }
            set
            {
                this.textSrcUserPassword.Text = value;
            }
        }

        #endregion

        #region "meta database"

        /// <summary>
        /// Mirrors the user-database settings field for field but is backed by the separate Meta-DB
        /// group, so the two connections can differ in type, server, database and credentials.
        /// </summary>
        public DatabaseType SrcMetaDatabaseType
        {
            get
            {
                return (DatabaseType)this.comboSrcMetaDBType.SelectedValue;
            }
            set
            {
                this.comboSrcMetaDBType.SelectedValue = value;
            }
        }

        public string SrcMetaServerOrPath
        {
            get
            {
                return this.textSrcMetaServerOrPath.Text;
            }
            set
            {
                this.textSrcMetaServerOrPath.Text = value;
            }
        }

        public string SrcMetaService
        {
            get
            {
                return this.textSrcMetaService.Text;
            }
            set
            {
                this.textSrcMetaService.Text = value;
            }
        }

        public string SrcMetaDatabase
        {
            get
            {
                return this.textSrcMetaDatabase.Text;
            }
            set
            {
                this.textSrcMetaDatabase.Text = value;
            }
        }

        public AuthenticationType SrcMetaAuthentication
        {
            get
            {
                return (AuthenticationType)this.comboSrcMetaAuthentication.SelectedValue;
            }
            set
            {
                this.comboSrcMetaAuthentication.SelectedValue = value;
            }
        }

        public string SrcMetaName
        {
            get
            {
                return this.textSrcMetaName.Text;
            }
            set
            {
                this.textSrcMetaName.Text = value;
            }
        }

        public string SrcMetaPassword
        {
            get
            {
                return this.textSrcMetaPassword.Text;
            }
            set
            {
                this.textSrcMetaPassword.Text = value;
            }
        }


        #endregion

        #endregion


        /// <summary>
        /// Each combo gets its own list instance, so each has its own currency manager and the
        /// two selections stay independent.
        /// </summary>
        internal void SetDatabaseTypes(List<AdvancedItem> list)
        {
            // The user combo binds the caller's list object itself, while the meta combo gets a
            // shallow copy, so both share the same AdvancedItem objects. Because binding replaces
            // the combo's items, call this before assigning SrcDatabaseType or
            // SrcMetaDatabaseType. For example, with three items, picking the third in one combo
            // leaves the other on its own item.
            this.comboSrcUserDBType.DataSource = list;
            this.comboSrcMetaDBType.DataSource = new List<AdvancedItem>(list);
        }

        /// <summary>
        /// Same binding as SetDatabaseTypes: the user and meta authentication boxes each get
        /// their own list instance, so their selections stay independent.
        /// </summary>
        internal void SetAuthenticationTypes(List<AdvancedItem> list)
        {
            // Call this before the authentication properties are read or set, since their getters
            // depend on the bound items supplying the selected value.
            this.comboSrcUserAuthentication.DataSource = list;
            this.comboSrcMetaAuthentication.DataSource = new List<AdvancedItem>(list);
        }
    }
}
