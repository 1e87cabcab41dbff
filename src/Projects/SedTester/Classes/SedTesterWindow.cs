/*
 * Holds one named window's saved placement (left and top position, width, height and maximized
 * flag) as a plain serializable record. Every value has a public read-write property, and no
 * validation or computation is done.
 */
using System;


namespace SedTester.Classes
{
    /// <summary>
    /// Serializable marks the type for runtime serialization, and the public read-write properties
    /// let XML serialization write and restore all six values.
    /// </summary>
    [Serializable]
    public class SedTesterWindow
    {
        #region Class properties
        private String _Name = "";
        /// <summary>
        /// The setters don't check ranges, so negative or zero positions and sizes are stored
        /// exactly as given.
        /// </summary>
        private Int32 _Left;
        private Int32 _Top;
        private Int32 _Width;
        private Int32 _Height;
        private Boolean _Maximized;
        #endregion

        #region Class properties: Accessors
        public String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public Int32 Left
        {
            get
            {
                return _Left;
            }
            set
            {
                _Left = value;
            }
        }

        public Int32 Top
        {
            get
            {
                return _Top;
            }
            set
            {
                _Top = value;
            }
        }

        public Int32 Width
        {
            get
            {
                return _Width;
            }
            set
            {
                _Width = value;
            }
        }

        public Int32 Height
        {
            get
            {
                return _Height;
            }
            set
            {
                _Height = value;
            }
        }

        public Boolean Maximized
        {
            get
            {
                return _Maximized;
            }
            set
            {
                _Maximized = value;
            }
        }
        #endregion

        // Needed by the XmlSerializer
        public SedTesterWindow()
        {
        }

        /// <summary>
        /// Only the name is set here, and a null name is kept as is; Left, Top, Width and Height
        /// stay 0 and Maximized stays false until assigned.
        /// </summary>
        public SedTesterWindow(String name)
        {
            _Name = name;
        }
    }
}
