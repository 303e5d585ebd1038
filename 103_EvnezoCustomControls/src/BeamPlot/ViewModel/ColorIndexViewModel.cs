/*
 * Backs a colour legend with editable minimum and maximum fields. OnUpdate takes a new range and
 * colour map, records the range as the last accepted one, and raises DrawEvent with a list whose
 * single action paints the legend bar through OpenGL. Keystrokes in the two text boxes are
 * filtered as they are typed. Enter or loss of focus parses the text: bad or inverted input
 * restores the last accepted value, while a new valid value is announced through RangeUpdatedEvent
 * without changing Min or Max.
 */
using EVNEZO.CustomControls.BeamPlot.Events;
using EVNEZO.CustomControls.BeamPlot.Miscellaneous;
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Utility;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EVNEZO.CustomControls.Q3DControl;

namespace EVNEZO.CustomControls.BeamPlot.ViewModel
{
    public class ColorIndexViewModel : NotifyChange
    {
        /// <summary>
        /// Holds one action, created in the constructor, that calls DrawColorIndex; DrawEvent
        /// subscribers receive the list and choose when to run it.
        /// </summary>
        private List<Action> actions;
        public delegate void Draw(List<Action> actions);
        public event Draw DrawEvent;
        public event EventHandler<Tuple<double?, double?>> RangeUpdatedEvent;
        /// <summary>
        /// Only OnUpdate takes this lock, so two OnUpdate calls never interleave.
        /// </summary>
        private readonly object updateLock = new object();
        private double max = double.NaN;
        private double min = double.NaN;
        private IColorMap colorMap;
        /// <summary>
        /// Last range accepted from OnUpdate or from a valid entry; rejected entries restore these.
        /// </summary>
        private double previousMax = double.NaN;
        private double previousMin = double.NaN;
        /// <summary>
        /// Last text the keystroke filter accepted in each box, put back when an edit is rejected.
        /// </summary>
        private string maxPreviousValue = string.Empty;
        private string minPreviousValue = string.Empty;
        /// <summary>
        /// Matches an optionally signed run of digits, a lone sign, or empty text: "-12" and "+"
        /// pass, "1.5" does not.
        /// </summary>
        private Regex regex = new Regex("^[-+]?[0-9]\\d*$|^[-+]$|^$");

        public ColorIndexViewModel()
        {
            actions = new List<Action>();
            Action action = new Action(()=>
            {
                DrawColorIndex();
            });
            actions.Add(action);
        }

        /// <summary>
        /// double.Equals treats NaN as equal to NaN, so setting NaN over the initial NaN raises no
        /// change notice.
        /// </summary>
        public double Max
        {
            get { return max; }
            set
            {
                if (!max.Equals(value))
                {
                    max = value;
                    OnPropertyChanged("Max");
                }
            }
        }

        public double Min
        {
            get { return min; }
            set
            {
                if (!min.Equals(value))
                {
                    min = value;
                    OnPropertyChanged("Min");
                }
            }
        }

        public IColorMap ColorMap
        {
            get { return colorMap; }
            set
            {
                colorMap = value;
                OnPropertyChanged("ColorMap");
            }
        }

        /// <summary>
        /// Sets both the displayed range and the last accepted range before DrawEvent runs.
        /// </summary>
        public void OnUpdate(object sender, ColorIndexEventArgs args)
        {
            lock (updateLock)
            {
                Min = args.Min;
                Max = args.Max;
                previousMin = args.Min;
                previousMax = args.Max;
                ColorMap = args.ColorMap;
                DrawEvent?.Invoke(actions);
            }
        }

        /// <summary>
        /// Updates only the displayed range; a later rejected entry still falls back to previousMin
        /// and previousMax.
        /// </summary>
        public void SetRange(object sender, Tuple<double,double> range)
        {
            Min = range.Item1;
            Max = range.Item2;
        }
        /// <summary>
        /// Paints 100 bands, each 0.02 tall, from y = -1 to 1 across x = -1..1, with band i
        /// coloured by ColorMap at i/100. Band 50 samples 0.5 and spans 0 to 0.02, and the top band
        /// samples 0.99. Needs a ColorMap and a current OpenGL context.
        /// </summary>
        private void DrawColorIndex()
        {
            double cigap = 0.02;
            for (int i = 0; i < 100; i++)
            {
                double fc = i / 100.0;
                IQColor c = ColorMap.GetColor((float)fc);
                OpenGL.glColor3f((float)c.R, (float)c.G, (float)c.B); 
                double left = -1;
                double bottom = -1 + cigap * i;
                double right = 1;
                double top = -1 + cigap * (i + 1);
                OpenGL.glRectf((float)left, (float)bottom, (float)right, (float)top);
            }
        }

        #region TextBox
        public ICommand MaxSourceEnterCommand
        {
            get { return new RelayCommand<string>(OnMaxSourceEnter); }
        }
        public ICommand MinSourceEnterCommand
        {
            get { return new RelayCommand<string>(OnMinSourceEnter); }
        }
        public ICommand MaxTextChangedCommand
        {
            get { return new RelayCommand<TextChangedEventArgs>(OnMaxTextChanged); }
        }
        public ICommand MinTextChangedCommand
        {
            get { return new RelayCommand<TextChangedEventArgs>(OnMinTextChanged); }
        }

        public ICommand MaxLostFocusCommand
        {
            get { return new RelayCommand< RoutedEventArgs>(OnMaxLostFocus); }
        }

        public ICommand MinLostFocusCommand
        {
            get { return new RelayCommand<RoutedEventArgs>(OnMinLostFocus); }
        }

        private void OnMaxSourceEnter(string valueString)
        {
            UpdateMax(valueString);
        }
        private void OnMinSourceEnter(string valueString)
        {
            UpdateMin(valueString);
        }
        private void OnMaxTextChanged(TextChangedEventArgs e)
        {
          TextBox textBox = e.OriginalSource as TextBox;
          ValidateNewValue(textBox, ref maxPreviousValue);
        }
        private void OnMinTextChanged(TextChangedEventArgs e)
        {
            TextBox textBox = e.OriginalSource as TextBox;
            ValidateNewValue(textBox, ref minPreviousValue);
        }
        private void OnMaxLostFocus(RoutedEventArgs e)
        {
            string value = GetTextBoxValue(e);
            UpdateMax(value);

        }
        private void OnMinLostFocus(RoutedEventArgs e)
        {
            string value = GetTextBoxValue(e);
            UpdateMin(value);
        }
        /// <summary>
        /// Text equal to the previous value is left alone. Accepted text becomes the new previous
        /// value; rejected text is replaced by it, with the caret moved to the end. Decimal text
        /// passes only when it parses to the current Min or Max, so a displayed 2.5 survives.
        /// </summary>
        private void ValidateNewValue(TextBox textbox,ref string previousValue)
        {
            if (textbox == null)
                return;
            if (previousValue.Equals(textbox.Text))
                return;
            if(regex.IsMatch(textbox.Text) || IsCurrentRangeText(textbox.Text))
            {
                previousValue = textbox.Text;
                return;
            }
            textbox.Text = previousValue;
            textbox.SelectionStart = previousValue.Length;
        }

        /// <summary>
        /// Unparsable text or a value not above Min restores previousMax, and the extra notice
        /// refreshes the bound text even when Max did not change. For example, with Min 0 and
        /// previousMax 10, entering -5 shows 10 again. A valid new value updates only previousMax
        /// and raises RangeUpdatedEvent with (Min, value).
        /// </summary>
        private void UpdateMax(string valueString)
        {
            double d = GetValue(valueString);
            if (double.IsNaN(d))
            {
                Max = previousMax;
                OnPropertyChanged("Max");
                return;
            }
            if (d <= Min)
            {
                Max = previousMax;
                OnPropertyChanged("Max");
                return;
            }
            if (d.Equals(previousMax))
                return;
            previousMax = d;
            OnSourceUpdated(new Tuple<double?, double?>(Min, d));
        }

        /// <summary>
        /// Mirrors UpdateMax: the value must lie below Max and is announced as (value, Max).
        /// </summary>
        private void UpdateMin(string valueString)
        {
            double d = GetValue(valueString);
            if (double.IsNaN(d))
            {
                Min = previousMin;
                OnPropertyChanged("Min");
                return;
            }
            if (d >= Max)
            {
                Min = previousMin;
                OnPropertyChanged("Min");
                return;
            }
            if (d.Equals(previousMin))
                return;
            previousMin = d;
            OnSourceUpdated(new Tuple<double?, double?>(d, Max));
        }
        private bool IsCurrentRangeText(string text)
        {
            double d;
            return double.TryParse(text, out d) && (d.Equals(Min) || d.Equals(Max));
        }

        private string GetTextBoxValue(RoutedEventArgs e)
        {
            return (e.OriginalSource as TextBox)?.Text;
        }

        /// <summary>
        /// Returns NaN when TryParse fails, including for the null text GetTextBoxValue gives when
        /// the source is not a TextBox.
        /// </summary>
        private double GetValue(string value)
        {
            double result;
            bool find = double.TryParse(value, out result);
            if (!find)
                result = double.NaN;
            return result;
        }

        private void OnSourceUpdated(Tuple<double?, double?> range)
        {
            RangeUpdatedEvent?.Invoke(this, range);
        }
        #endregion


    }
}
