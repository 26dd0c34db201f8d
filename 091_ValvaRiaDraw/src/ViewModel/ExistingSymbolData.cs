/*
 * Wraps one stored user symbol as a ribbon button. Its main command makes the symbol the active
 * symbol tool on a DrawingCanvas, and four more commands handle inline renaming and deletion.
 * Renaming runs BeginEdit, then EndEdit or CancelEdit; BeginEdit saves the displayed name so the
 * other two can restore it. The displayed name is the translation for the project language,
 * falling back to the stored name, and setting it writes both. Delete removes the settings object
 * from the shared collection passed in, but only once the injected confirm function agrees.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw.ViewModel
{
    class ExistingSymbolData : ButtonData
    {
        private readonly UserSymbolSettings m_symbolSettings;
        private readonly ObservableCollection<UserSymbolSettings> m_userSymbolSettingsCollection;
        /// <summary>
        /// Called with a message and a caption; only a true result lets Delete go on.
        /// </summary>
        private readonly Func<string, string, bool> m_confirmFunc;

        /// <summary>
        /// Name shown when BeginEdit last ran, which EndEdit and CancelEdit write back; it stays
        /// null until the first BeginEdit.
        /// </summary>
        private string m_oldSymbolNameValue;

        private readonly ICommand m_beginEditCommand;
        private readonly ICommand m_cancelEditCommand;
        private readonly ICommand m_endEditCommand;
        private readonly ICommand m_deleteCommand;

        private bool m_inEditMode;

        public ExistingSymbolData(UserSymbolSettings symbolSettings, ObservableCollection<UserSymbolSettings> userSymbolSettingsCollection, Func<string, string, bool> confirmFunc)
        {
            if (symbolSettings == null)
                throw new ArgumentNullException("symbolSettings");
            m_symbolSettings = symbolSettings;

            if (userSymbolSettingsCollection == null)
                throw new ArgumentNullException("userSymbolSettingsCollection");
            m_userSymbolSettingsCollection = userSymbolSettingsCollection;

            if (confirmFunc == null)
                throw new ArgumentNullException("confirmFunc");
            m_confirmFunc = confirmFunc;

            // The main command receives the target canvas as its parameter.
            Command = new DelegateCommand<DrawingCanvas>(AddSymbolToCanvas);

            m_beginEditCommand = new DelegateCommand(BeginEdit);
            m_cancelEditCommand = new DelegateCommand(CancelEdit);
            m_endEditCommand = new DelegateCommand(EndEdit);
            m_deleteCommand = new DelegateCommand(Delete);
        }

        public ICommand BeginEditCommand
        {
            get { return m_beginEditCommand; }
        }

        public ICommand CancelEditCommand
        {
            get { return m_cancelEditCommand; }
        }

        public ICommand EndEditCommand
        {
            get { return m_endEditCommand; }
        }

        public ICommand DeleteCommand
        {
            get { return m_deleteCommand; }
        }

        /// <summary>
        /// Hands the canvas this symbol's stored graphics data and switches it to the symbol tool,
        /// so the next placement on that canvas uses this symbol.
        /// </summary>
        private void AddSymbolToCanvas(DrawingCanvas canvas)
        {
            canvas.CurrentSymbol = m_symbolSettings.SymbolData;
            canvas.Tool = ToolType.ToolSymbol;
        }

        /// <summary>
        /// An empty name is replaced by the name captured by BeginEdit before edit mode is left.
        /// </summary>
        private void EndEdit()
        {
            if (string.IsNullOrEmpty(SymbolName))
            {
                SymbolName = m_oldSymbolNameValue;
            }

            InEditMode = false;
        }

        /// <summary>
        /// Returning early outside edit mode stops a name saved by an earlier edit session from
        /// being written over the current one.
        /// </summary>
        private void CancelEdit()
        {
            if (!InEditMode)
            {
                return;
            }

            SymbolName = m_oldSymbolNameValue;
            InEditMode = false;
        }

        /// <summary>
        /// Calling this again in the middle of an edit overwrites the saved name with whatever is
        /// shown at that moment.
        /// </summary>
        private void BeginEdit()
        {
            m_oldSymbolNameValue = SymbolName;
            InEditMode = true;
        }

        /// <summary>
        /// Removal raises the collection's CollectionChanged, and the handler added in
        /// ViewModelData.CreateSymbolExistingTools then rebuilds every symbol button, this one
        /// included.
        /// </summary>
        private void Delete()
        {
            if (m_userSymbolSettingsCollection == null)
                return;

            if (!m_confirmFunc.Invoke(Translations.MessageConfirmDeletingSymbol,
                Translations.CaptionConfirmDeletingSymbol))
                return;

            m_userSymbolSettingsCollection.Remove(m_symbolSettings);
        }

        #region Properties

        public bool InEditMode
        {
            get { return m_inEditMode; }
            set
            {
                // Notification fires only on a real change, so repeated BeginEdit or EndEdit calls
                // raise no extra events.
                if (m_inEditMode == value) return;
                m_inEditMode = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("InEditMode"));
            }
        }

        public string SymbolName
        {
            get
            {
                // The translation whose LanguageKey equals Config.ProjectLanguage wins. If
                // UserTranslations is null or holds no match, the stored SymbolName is used
                // instead, so a symbol with only a name still shows that name.
                return m_symbolSettings.UserTranslations?.FirstOrDefault(x => x.LanguageKey == Config.ProjectLanguage)
                           ?.Text ?? m_symbolSettings.SymbolName;
            }
            set
            {
                // This compares against the displayed name, so a differing translation is
                // updated even when the value equals the stored SymbolName.
                if (SymbolName == value)
                    return;

                // An existing translation for the project language is updated, or a new one is
                // added. The value is then copied into SymbolName so the fallback matches.
                var translation = m_symbolSettings.UserTranslations.FirstOrDefault(x => x.LanguageKey == Config.ProjectLanguage);

                if (translation == null)
                {
                    translation = new TORLATIX.ValvaRia.Draw.Common.UserTranslation()
                    {
                        LanguageKey = Config.ProjectLanguage,
                        Text = value
                    };
                    m_symbolSettings.UserTranslations.Add(translation);
                }
                else
                {
                    translation.Text = value;
                }

                m_symbolSettings.SymbolName = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("SymbolName"));
            }
        }

        public ImageSource SymbolImage
        {
            get
            {
                return m_symbolSettings.SymbolImage;
            }
        }

        public PropertiesGraphicsBase SymbolData
        {
            get
            {
                return m_symbolSettings.SymbolData;
            }
        }

        public ToolType ToolType
        {
            get { return ToolType.ToolSymbol; }
        }

        #endregion
    }
}
