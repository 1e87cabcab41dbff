/*
 * Holds the SedTester user settings: sed command options, input and script text, splitter
 * positions, a most-recently-used list of sed expressions and per-form window bounds. It also
 * tracks whether any of them changed since the last Cleanup. Every property setter and the list
 * helpers raise a sticky dirty flag that only Cleanup clears. Load reads the file through
 * Support's XML serializer and then calls Cleanup, so a freshly loaded object starts clean, and a
 * missing file yields defaults. StoreWindow and RestoreWindow match saved entries to forms by
 * Name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;


namespace SedTester.Classes
{
    [Serializable]
    public class SedTesterSettings
    {
        /// <summary>
        /// Root element name that LoadSettingsFromFile hands to the XmlSerializer; it equals the
        /// class name, which is the root the serializer writes by default when saving.
        /// </summary>
        public static string XML_SETTINGS_ROOT_ATTRIBUTE = "SedTesterSettings";

        #region Class properties
        /// <summary>
        /// Raised by any setter or helper that changes a value and cleared only by Cleanup;
        /// assigning a value back to its old state does not lower it.
        /// </summary>
        private Boolean _IsDirty = false;

        // Command line Sed options used when searching the Sed Expression
        private Boolean _SedOpt_Quiet;
        private Boolean _SedOpt_ExtRegex;
        private Boolean _SedOpt_Text;
        private Boolean _SaveInputText;
        /// <summary>
        /// AutoCheck is the only option that starts switched on.
        /// </summary>
        private Boolean _AutoCheck = true;
        private Boolean _ShowScriptText;

        private String _LastSedExpression = "";

        private String _InputText = "";
        private String _ScriptText = "";
        private String _LastScriptFile = "";

        // Default settings for the splitters
        private Int32 _SplitHeight = -1;
        /// <summary>
        /// These and _SplitHeight above hold -1 until a setter stores a real position.
        /// </summary>
        private Int32 _SplitLeft = -1;
        private Int32 _SplitScript = -1;

        /// <summary>
        /// Most-recently-used expressions, newest first, kept by AddSedExpression and
        /// RemoveSedExpression; matching there ignores case and surrounding spaces.
        /// </summary>
        private List<String> _SedExpressions;

        /// <summary>
        /// Entries are keyed by form Name and are created by StoreWindow.
        /// </summary>
        private List<SedTesterWindow> _WindowCoordinates;
        #endregion

        #region Class properties: Accessors
        public Boolean SedOpt_ExtRegex
        {
            get
            {
                return _SedOpt_ExtRegex;
            }
            set
            {
                // The OR keeps the flag set once any change has happened, and only a value
                // different from the stored one raises it, so reassigning the same value leaves a
                // clean object clean. Every setter below follows the same pattern.
                _IsDirty = _IsDirty || !_SedOpt_ExtRegex.Equals(value);
                _SedOpt_ExtRegex = value;
            }
        }

        public Boolean SedOpt_Quiet
        {
            get
            {
                return _SedOpt_Quiet;
            }
            set
            {
                _IsDirty = _IsDirty || !_SedOpt_Quiet.Equals(value);
                _SedOpt_Quiet = value;
            }
        }

        public Boolean SedOpt_Text
        {
            get
            {
                return _SedOpt_Text;
            }
            set
            {
                _IsDirty = _IsDirty || !_SedOpt_Text.Equals(value);
                _SedOpt_Text = value;
            }
        }

        public Boolean SaveInputText
        {
            get
            {
                return _SaveInputText;
            }
            set
            {
                _IsDirty = _IsDirty || !_SaveInputText.Equals(value);
                _SaveInputText = value;
            }
        }

        public Boolean AutoCheck
        {
            get
            {
                return _AutoCheck;
            }
            set
            {
                _IsDirty = _IsDirty || !_AutoCheck.Equals(value);
                _AutoCheck = value;
            }
        }

        public Boolean ShowScriptText
        {
            get
            {
                return _ShowScriptText;
            }
            set
            {
                _IsDirty = _IsDirty || !_ShowScriptText.Equals(value);
                _ShowScriptText = value;
            }
        }

        public String LastSedExpression
        {
            get
            {
                return _LastSedExpression;
            }
            set
            {
                _IsDirty = _IsDirty || !_LastSedExpression.Equals(value);
                _LastSedExpression = value;
            }
        }

        public String InputText
        {
            get
            {
                return _InputText;
            }
            set
            {
                _IsDirty = _IsDirty || !_InputText.Equals(value);
                _InputText = value;
            }
        }

        public String ScriptText
        {
            get
            {
                return _ScriptText;
            }
            set
            {
                _IsDirty = _IsDirty || !_ScriptText.Equals(value);
                _ScriptText = value;
            }
        }

        public String LastScriptFile
        {
            get
            {
                return _LastScriptFile;
            }
            set
            {
                _IsDirty = _IsDirty || !_LastScriptFile.Equals(value);
                _LastScriptFile = value;
            }
        }

        public Int32 SplitHeight
        {
            get
            {
                return _SplitHeight;
            }
            set
            {
                _IsDirty = _IsDirty || !_SplitHeight.Equals(value);
                _SplitHeight = value;
            }
        }

        public Int32 SplitLeft
        {
            get
            {
                return _SplitLeft;
            }
            set
            {
                _IsDirty = _IsDirty || !_SplitLeft.Equals(value);
                _SplitLeft = value;
            }
        }

        public Int32 SplitScript
        {
            get
            {
                return _SplitScript;
            }
            set
            {
                _IsDirty = _IsDirty || !_SplitScript.Equals(value);
                _SplitScript = value;
            }
        }

        /// <summary>
        /// Get-only: the serializer adds loaded items to this list, and AddSedExpression and
        /// RemoveSedExpression change it and mark the object dirty. Editing the returned list
        /// directly does not touch the flag.
        /// </summary>
        public List<String> SedExpressions
        {
            get
            {
                return _SedExpressions;
            }
        }

        public List<SedTesterWindow> WindowCoordinates
        {
            get
            {
                return _WindowCoordinates;
            }
        }

        /// <summary>
        /// Kept out of the XML so the flag is never written to the settings file.
        /// </summary>
        [XmlIgnore]
        public Boolean IsDirty
        {
            get
            {
                return _IsDirty;
            }
        }
        #endregion

        /// <summary>
        /// Both lists are created here, so they exist for a new default object and for the
        /// serializer to add loaded items to.
        /// </summary>
        public SedTesterSettings()
        {
            _SedExpressions = new List<string>();
            _WindowCoordinates = new List<SedTesterWindow>();
        }

        /// <summary>
        /// Clears the dirty flag and returns what it was, so a caller can ask whether anything
        /// changed and reset the flag in one call.
        /// </summary>
        public Boolean Cleanup()
        {
            Boolean oldValue = _IsDirty;
            _IsDirty = false;
            return oldValue;
        }


        /// <summary>
        /// Records the form's position under its Name, creating the entry on first use, and returns
        /// true (also setting dirty) when anything differs from the stored entry.
        /// </summary>
        public Boolean StoreWindow(Form window)
        {
            Boolean updated = false;
            SedTesterWindow swin = null;
            // If names repeat, the last matching entry wins.
            foreach (SedTesterWindow w in _WindowCoordinates)
            {
                if (w.Name.Equals(window.Name))
                {
                    swin = w;
                }
            }
            if (swin == null)
            {
                swin = new SedTesterWindow(window.Name);
                _WindowCoordinates.Add(swin);
            }
            // The maximized state is compared too, so toggling maximize alone counts as a change.
            if ((swin.Left != window.Left) ||
                (swin.Top != window.Top) ||
                (swin.Width != window.Width) ||
                (swin.Height != window.Height) ||
                (swin.Maximized != (window.WindowState == FormWindowState.Maximized)))
            {
                // If window is being maximized, don't change the current non-maximized settings
                if (window.WindowState != FormWindowState.Maximized)
                {
                    // Keeping the normal bounds means that a form saved at 100,100 with size
                    // 800x600 and then maximized still has 100,100 and 800x600 stored, so it can
                    // later be restored to that size.
                    swin.Left = window.Left;
                    swin.Top = window.Top;
                    swin.Width = window.Width;
                    swin.Height = window.Height;
                }

                // Whether the window is maximized is stored in this update.
                swin.Maximized = window.WindowState == FormWindowState.Maximized;
                updated = true;
                _IsDirty = true;
            }
            return updated;
        }


        /// <summary>
        /// Applies the stored bounds and maximized state of the entry with the form's Name and
        /// returns true; with no entry it optionally centres the form and returns false.
        /// </summary>
        public Boolean RestoreWindow(Form window, Boolean autoCenter)
        {
            Boolean updated = false;
            SedTesterWindow swin = null;
            foreach (SedTesterWindow w in _WindowCoordinates)
            {
                if (w.Name.Equals(window.Name))
                {
                    swin = w;
                }
            }
            if (swin != null)
            {
                window.Left = swin.Left;
                window.Top = swin.Top;
                window.Width = swin.Width;
                window.Height = swin.Height;
                // The bounds are assigned before the state switch, so the stored normal bounds are
                // in place before the form is maximized.
                window.WindowState = swin.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
                updated = true;
            }
            // Auto-center the form
            else if (autoCenter)
            {
                // Centres the form within the screen that holds it. For example, a 1080-high
                // screen and a 600-high form give Top = (1080 - 600) / 2 = 240, and Left is worked
                // out the same way from the widths.
                window.Top = (Screen.GetBounds(window).Height - window.Height) / 2;
                window.Left = (Screen.GetBounds(window).Width - window.Width) / 2;
            }
            return updated;
        }

        // Restore the window, auto-centering it if the window isn't found
        // in the stored list.
        public Boolean RestoreWindow(Form window)
        {
            return RestoreWindow(window, true);
        }

        /// <summary>
        /// Moves the expression to the top of the MRU list, records it as the last expression and
        /// returns true; null or empty input does nothing and returns false.
        /// </summary>
        public Boolean AddSedExpression(String sedExpression)
        {
            Boolean returnValue = false;

            // Put the Sed Expression in the MRU list
            if (!String.IsNullOrEmpty(sedExpression))
            {
                Int32 sedMatch = -1;

                // See if the expression is already in the list
                for (Int32 i = 0; i < _SedExpressions.Count; i++)
                {
                    // Case and leading or trailing spaces are ignored, so "s/A/b/ " matches
                    // "s/a/b/"; the last matching index in the list is the one kept.
                    if (_SedExpressions[i].ToLower().Trim().Equals(sedExpression.ToLower().Trim()))
                    {
                        sedMatch = i;
                    }
                }

                // Remove a pre-existing entry if it was found
                if (sedMatch > -1)
                {
                    // Removing before the insert keeps a single copy, and the new spelling
                    // replaces the old one. Adding "B" to ["a","b"] finds index 1 and gives
                    // ["B","a"], which counts as a change, whereas re-adding the top entry (index
                    // 0) leaves the dirty flag as it was.
                    _SedExpressions.RemoveAt(sedMatch);
                }

                // Add the new expression at the top of the list
                _SedExpressions.Insert(0, sedExpression);
       
                // Note the change if resorted or relocated
                _IsDirty = _IsDirty || sedMatch != 0;

                returnValue = true;

                // Remember the last used Sed expression
                if (!_LastSedExpression.ToLower().Equals(sedExpression.ToLower()))
                {
                    // This comparison ignores case but not surrounding spaces, unlike the list
                    // match above.
                    _LastSedExpression = sedExpression;
                    _IsDirty = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Drops the matching MRU entry and marks the object dirty for any non-empty input, whether
        /// or not a match was found.
        /// </summary>
        public void RemoveSedExpression(String sedExpression)
        {
            // Take the Sed Expression out of the MRU list
            if (!String.IsNullOrEmpty(sedExpression))
            {
                Int32 sedMatch = -1;

                // See if the expression is in the list
                for (Int32 i = 0; i < _SedExpressions.Count; i++)
                {
                    if (_SedExpressions[i].ToLower().Trim().Equals(sedExpression.ToLower().Trim()))
                    {
                        sedMatch = i;
                    }
                }

                // Remove a pre-existing entry if it was found
                if (sedMatch > -1)
                {
                    _SedExpressions.RemoveAt(sedMatch);
                }
                _IsDirty = true;
                if (_LastSedExpression.ToLower().Equals(sedExpression.ToLower()) && _SedExpressions.Count > 0)
                {
                    // If the removed expression was the last one used, the new top entry takes its
                    // place; when the list is now empty, the old value stays.
                    _LastSedExpression = _SedExpressions[0];
                }
            }
        }

        #region settings routines
        /// <summary>
        /// A missing file gives a default object rather than an error; errors while reading an
        /// existing file come from LoadSettingsFromFile.
        /// </summary>
        public static SedTesterSettings Load(string filename)
        {
            SedTesterSettings settings;
            FileInfo info = new FileInfo(filename);
            if ( info.Exists )
            {
                settings = Support.LoadSettingsFromFile(filename);
                // Deserializing goes through the property setters, which raise the dirty flag, so
                // it is cleared here and the loaded state counts as unchanged.
                settings.Cleanup();
            }
            else
            {
                settings = new SedTesterSettings();
            }

            return settings;
        }

        /// <summary>
        /// Delegates to Support.SaveSedTesterSettings and does not clear the dirty flag.
        /// </summary>
        public static void Save(SedTesterSettings settings, String filename )
        {
            Support.SaveSedTesterSettings(settings, filename);
        }
        #endregion
    }
}
