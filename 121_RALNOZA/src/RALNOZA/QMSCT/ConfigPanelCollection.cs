/*
 * Hosts a grid of ConfigPanel child controls inside a WinForms user control and exposes them as a
 * non-generic collection. The panel array is the shared state. SetPanelCount rebuilds it from
 * scratch, while EditPanelCount keeps existing panels and only adds or removes trailing ones. Both
 * paths give each new panel its colours, read-only flag and current language before adding it to
 * Controls, and then call LayoutPanels, which splits the client area into equal cells. A 50 ms
 * timer advances a shared counter and passes it to every panel's UpdateAnimations. Most members
 * swallow exceptions rather than let them reach the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using RALNOZA.QTMInterface;

namespace RALNOZA.QMSCT {
    public class ConfigPanelCollection : System.Windows.Forms.UserControl, ICollection, System.Collections.IEnumerable {
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;

        private RALNOZA.QMSCT.Language.QMSCTMultiLanguageManger.Language currentLang;
        /// <summary>
        /// Setting the language pushes it to every existing panel, and panels created later copy
        /// the stored value.
        /// </summary>
        public RALNOZA.QMSCT.Language.QMSCTMultiLanguageManger.Language CurrentLanguage {
            get { return currentLang; }
            set {
                currentLang = value;
                foreach(ConfigPanel panel in configPanels)
                    panel.CurrentLanguage = value;
            }
        }

        /// <summary>
        /// Starts empty, so the constructor's SetPanelCount(4) does not hit the equal-count early
        /// return.
        /// </summary>
        private ConfigPanel[] configPanels = new ConfigPanel[0];
        /// <summary>
        /// Grows by Interval / 10 per tick, which is 5 at the 50 ms interval, and wraps as a uint.
        /// </summary>
        protected uint animationCounter = new uint();
        /// <summary>
        /// Before a layout, this is the requested column count; LayoutPanels may change it (see
        /// there).
        /// </summary>
        protected int numColumns = 2;
        private string title = "Program";
        private bool ShowSameColor;
        private bool showVerticalBars;

        public ConfigPanelCollection() {
            try {
                InitializeComponent();

                // Called after InitializeComponent so the layout uses the designer size and the
                // timer already exists.
                SetPanelCount(4);
            }
            catch {}
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // The timer was created with components as its container, so disposing components also
            // disposes the timer.
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(components);
            this.timer1.Enabled = true;
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.Name = "ConfigPanelCollection";
            this.Size = new System.Drawing.Size(360, 312);
            this.SizeChanged += new System.EventHandler(this.ConfigPanelCollection_SizeChanged);
        }
        #endregion

        /// <summary>
        /// An out-of-range index gives a fresh ConfigPanel that is not in the array or in Controls,
        /// so changes made to it show nowhere.
        /// </summary>
        public ConfigPanel this[int index] {
            get {
                try { return configPanels[index]; }
                catch { return new ConfigPanel(); }
            }
        }

        public string Title {
            get { return title; }
            set {
                try {
                    title = value;
                    foreach(ConfigPanel panel in configPanels)
                        panel.Title = value;
                }
                catch {}
            }
        }

        public bool ShowVerticalBars {
            get { return showVerticalBars; }
            set {
                try {
                    showVerticalBars = value;
                    foreach(ConfigPanel panel in configPanels) {
                    }
                }
                catch {}
            }
        }

        /// <summary>
        /// Recolours the existing panels and stores the flag so panels created later follow the
        /// same rule; when it is true, every panel takes index 0's colours.
        /// </summary>
        public void UpdatePanelColor(bool PanelSameColor) {
            try {
                ShowSameColor = PanelSameColor;
                for (int i = 0; i < configPanels.Length; i++) {
                    if (!ShowSameColor) {
                        this.configPanels[i].BackColor = GetBackColor(i);
                        this.configPanels[i].ForeColor = GetForeColor(i);
                    }
                    else {
                        this.configPanels[i].BackColor = GetBackColor(0);
                        this.configPanels[i].ForeColor = GetForeColor(0);
                    }
                }                
            }
            catch { }
        }

        /// <summary>
        /// Replaces every panel: Controls is cleared, so any other child controls are removed too,
        /// and new panels start from default state. Passing the current count keeps the existing
        /// panels untouched.
        /// </summary>
        public void SetPanelCount(int Count) {
            try {
                if(Count == configPanels.Length) return;
                // clear all
                this.Controls.Clear();
                configPanels = new ConfigPanel[Count];
                for(int i = 0; i < configPanels.Length; i++) {
                    configPanels[i] = new ConfigPanel();
                    // TabIndex and Name are zero-based, while PanelNumber is one-based, so panel
                    // index 2 shows number 3.
                    this.configPanels[i].TabIndex = i;
                    this.configPanels[i].Name = "ConfigPanel" + i.ToString();
                    this.configPanels[i].PanelNumber = i + 1;
                    if (!ShowSameColor) {
                        this.configPanels[i].BackColor = GetBackColor(i);
                        this.configPanels[i].ForeColor = GetForeColor(i);
                    }
                    else {
                        this.configPanels[i].BackColor = GetBackColor(0);
                        this.configPanels[i].ForeColor = GetForeColor(0);
                    }
                    configPanels[i].ReadOnly = true;
                    // The language is copied when a panel is created and again when CurrentLanguage changes.
                    configPanels[i].CurrentLanguage = CurrentLanguage;
                    this.Controls.Add(configPanels[i]);
                }
                LayoutPanels();
            }
            catch {}
        }

        /// <summary>
        /// Resizes while keeping the existing panels. newelements is negative when shrinking, so
        /// Length + newelements always equals Count. For example, going from 4 to 6 appends indices
        /// 4 and 5 with PanelNumber 5 and 6, and going from 6 to 4 removes and disposes indices 4
        /// and 5 before truncating.
        /// </summary>
        public void EditPanelCount(int Count){
           try
           {
               if (Count == configPanels.Length) return;
               int newelements = Count - configPanels.Length;
               int lastindex; lastindex = configPanels.Length;
                   if ( Count > lastindex)  
                {
                    Array.Resize(ref configPanels, configPanels.Length + newelements);
                    for (int i = lastindex; i < configPanels.Length; i++) {
                        configPanels[i] = new ConfigPanel();

                        this.configPanels[i].TabIndex = i;
                        this.configPanels[i].Name = "ConfigPanel" + i.ToString();
                        this.configPanels[i].PanelNumber = i + 1;
                        if (!ShowSameColor) {
                            this.configPanels[i].BackColor = GetBackColor(i);
                            this.configPanels[i].ForeColor = GetForeColor(i);
                        }
                        else {
                            this.configPanels[i].BackColor = GetBackColor(0);
                            this.configPanels[i].ForeColor = GetForeColor(0);
                        }
                        configPanels[i].ReadOnly = true;
                        configPanels[i].CurrentLanguage = CurrentLanguage;
                        this.Controls.Add(configPanels[i]);
                        // Runs once per added panel, so each addition re-lays out the grid; the
                        // final pass covers all panels.
                        LayoutPanels();
                    }
                    this.Refresh();
                }

                else
                {
                    // Trailing panels are taken out of Controls and disposed before Array.Resize
                    // drops them from the array.
                    for (int i = Count; i < configPanels.Length; i++) {
                        this.Controls.Remove(configPanels[i]);
                        configPanels[i].Dispose();
                    }
                    Array.Resize(ref configPanels, configPanels.Length + newelements);
                    LayoutPanels();
                }
                this.Update();
            }
            catch { }
            }
        
        /// <summary>
        /// Indices without a case, including 7, negative values and anything above 15, get White.
        /// </summary>
        protected Color GetBackColor(int PanelIndex) {
            switch (PanelIndex) {
                case 0:
                    return Color.LightBlue;
                case 1:
                    return Color.LightGreen;
                case 2:
                    return Color.LightSalmon;
                case 3:
                    return Color.LightSeaGreen;
                case 4:
                    return Color.LightCoral;
                case 5:
                    return Color.LightCyan;
                case 6:
                    return Color.LightSkyBlue;
                case 8:
                    return Color.PaleTurquoise;
                case 9:
                    return Color.LightSlateGray;
                case 10:
                    return Color.LightSteelBlue;
                case 11:
                    return Color.LightYellow;
                case 12:
                    return Color.PaleGreen;
                case 13:
                    return Color.PaleVioletRed;
                case 14:
                    return Color.PeachPuff;
                case 15:
                    return Color.PowderBlue;
                default:
                    return Color.White;
            }
        }

        protected Color GetForeColor(int PanelIndex) {
            return Color.Black;
        }

        protected void LayoutPanels() {
            try {
                
                this.SuspendLayout();
                // With fewer than 4 panels, the column count drops to the panel count, so 3 panels
                // sit in a single row.
                if (configPanels.Length < 4)
                    numColumns = configPanels.Length;
                int width, height;
                // 5 pixel margins on both sides
                width = (this.ClientRectangle.Width) / numColumns;
                // The row count is the ceiling of panels / columns. For example, 5 panels in 2
                // columns gives 5/2 = 2, plus 1 for the remainder, so 3 rows of Height/3 each.
                height = this.ClientRectangle.Height / (configPanels.Length / numColumns + (configPanels.Length % numColumns > 0 ? 1 : 0));

                for(int i = 0; i < configPanels.Length; i++) {
                    // At the 360-pixel designer width with 2 columns, each cell is 180 wide, so
                    // panels sit at Left 5 and 185 with Width 170; the 5-pixel gap under each row
                    // comes from Height - 5.
                    configPanels[i].Left = (i % numColumns) * width + 5;
                    configPanels[i].Top = (i / numColumns) * height;
                    configPanels[i].Width = width - 10;
                    configPanels[i].Height = height - 5;
                }
                // After a layout that completes, numColumns is at least 4. For example, 4 panels
                // first laid out in 2 columns switch to 4 columns in one row on the next resize.
                if (numColumns < 4)
                    numColumns = 4;
                this.ResumeLayout(false);
            }
            catch {}
        }

        public int NumPanels {
            get {
                try { return configPanels.GetLength(0); }
                catch { return 0; }
            }
            // Setting goes through SetPanelCount, so every panel is rebuilt rather than resized as
            // in EditPanelCount.
            set {
                try {
                    SetPanelCount(value);
                }
                catch {}
            }
        }

        private void ConfigPanelCollection_SizeChanged(object sender, System.EventArgs e) {
            LayoutPanels();
        }

        public int NumColumns {
            get { return numColumns; }
            set {
                // The new value is applied at once, but LayoutPanels may still lower or raise it
                // as described there.
                numColumns = value;
                LayoutPanels();
            }
        }

        /// <summary>
        /// The timer is enabled in InitializeComponent, so ticks start at construction and reach
        /// whichever panels the array holds at that moment.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e) {
            try {
                animationCounter += (uint) (timer1.Interval / 10);
                foreach(ConfigPanel panel in configPanels) {
                    panel.UpdateAnimations(animationCounter);
                }
            }
            catch {}
        }

        /// <summary>
        /// ICollection members: the control itself serves as SyncRoot, and no synchronization is
        /// claimed.
        /// </summary>
        public bool IsSynchronized {
            get { return false; }
        }

        public int Count {
            get {
                try {
                    return configPanels.Length;
                }
                catch {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Any copy error, such as a target array that is too small, is swallowed, so the caller
        /// gets no signal.
        /// </summary>
        public void CopyTo(Array array, int index) {
            try {
                configPanels.CopyTo(array, index);
            }
            catch {}
        }

        public object SyncRoot {
            get { return this; }
        }

        /// <summary>
        /// Enumerates the array instance held at call time; a later resize or rebuild replaces that
        /// array.
        /// </summary>
        public IEnumerator GetEnumerator() {
            try {
                return configPanels.GetEnumerator();
            }
            catch {
                return null;
            }
        }
    }
}
