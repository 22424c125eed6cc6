using System.Windows.Forms;

namespace VelviRix
{
    #region Structures

    /// <summary>
    /// One command button per record; clicking sends CommandNumber to the device.
    /// </summary>
    public struct sConfigButtons
    {
        public int ConfigIndex;        // index into list
        public string ButtonName;      // config text description
        public int CommandNumber;      // config command number
        public bool DisplayMessageBox; // show device message in dialog
        public Button ButtonCtrl;      // actual form control
    };

    /// <summary>
    /// One live reading per record; DataType decides how the reply bytes are read.
    /// </summary>
    public struct sConfigMonitors
    {
        public int ConfigIndex;        // index into list
        public string LabelName;       // config text description
        public int CommandNumber;      // config command number
        public char DataType;          // residual byte = 'U', float = 'F'
        public Label LabelCtrl;        // actual form control for monitor reading
        public Label LabelNameCtrl;    // name of monitor
    };

    /// <summary>
    /// One configuration parameter; a downloaded value should lie within MinLimit..MaxLimit.
    /// </summary>
    public struct sConfigRecord
    {
        public int ConfigIndex;           // index into list
        public string LabelName;          // config text description
        public int Parameter;             // config parameter id
        public float MinLimit;            // config minimum
        public float MaxLimit;            // config maximum
        public string ValFormat;          // value format
        public int MaxLengthText;         // max length (if ValFormat = INT)
        public int ObjectStyle;           // text, list or check box
        /// <summary>
        /// ListItems and ListItemsData are parallel: entry i shows ListItems[i] and sends
        /// ListItemsData[i].
        /// </summary>
        public string[] ListItems;        // list items 
        public int[] ListItemsData;       // list item data values
        public char DataType;          // byte = 'B', float = 'F'
        /// <summary>
        /// Typed as object because the control can be a text box, list or check box.
        /// </summary>
        public object ObjectCtrl;         // actual form control
        public Label LabelCtrl;           // actual form label control
        public int DownloadCompareError;  // flagged if download value does not match read back
    };

    /// <summary>
    /// Maps a displayed number to its description text.
    /// </summary>
    public struct sConfigText
    {
        public int ConfigIndex;  // index into list (number displayed by control 0..255) 
        public string Text;      // text description
    };
    #endregion
}
