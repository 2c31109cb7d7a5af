using System;
using System.Collections.Generic;
using System.Linq;
using Steema.TeeChart.Drawing;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Steema.TeeChart;

namespace Jalvanor.SRM3006.Configuration.ViewHelper
{
    /// <summary>
    /// Klasse zur Formatierung des TeeChart für Graphiken-auf Kalibrierungsservice Transducer-Seite zur grafischen Darstellung 
    /// </summary>
    public class GraphViewHelper
    {
        /// <summary>
        /// Achse wird anhand von übergebenen Markierungsarrayen für beschriftete Achse und nicht beständige Markierungsarray beschriftet
        /// start - dieser Wert definiert, wo die Annotierungslinien an der Achse anfangen sollen
        /// ende - dieser Wert definiert, wo die Annotierungslinien an der Achse enden sollen
        /// </summary>
        public static void GenerateLogLabels(Graphics3D g, Axis axis, double[] majorlabels, double[] minorticks, int start, int end, bool isDrawLabels)
        {
            axis.Labels.Items.Clear();

            // Die niedrigste Dekade in der Achse
            int minDecade = GetDecade(axis.Minimum);

            // Die höchste Dekade in der Achse
            int maxDecade = GetDecade(axis.Maximum);
            int decadeItem = 0;       
            double markingValue;

            int decadeItemPixele = 0;
            if(maxDecade - minDecade != 0)
            {
                // Integer division gives the pixels per decade, e.g. 400 px over 3 decades gives
                // 133. With one decade it stays 0, which forces the sparse label branch.
                decadeItemPixele = Math.Abs(axis.IAxisSize) / (maxDecade - minDecade);  
            }

            // Zuerst die minore Markierung prüfen, da sie jederzeit gemalt wird
            start -= axis.MinorTicks.Length;
            // The grid line range is widened by the minor tick length at both ends.
            end += axis.MinorTicks.Length;

            // Linienstil und -farbe zum Zeichnen der minoren Markierung setzen
            g.Pen.Style = axis.MinorGrid.Style;
            g.Pen.Color = axis.MinorGrid.Color;

            
            string spaceString = string.Empty;
            bool isminimunMaximunValueAdded = false;

            for (int decadeIndex = minDecade; decadeIndex <= maxDecade; decadeIndex++)
            {
                // Prüfen, ob der Text ausgegeben werden soll
                if (isDrawLabels)
                {
                    // Wenn die Dekade in der Achse sehr klein ist, verwenden Sie nur die erste Markierung
                    // number in the majorlabels array, Wenn die Breite der Beschriftung zu klein ist, soll gar
                    // kein Text ausgegeben werden
                    if (decadeItemPixele < axis.Labels.Width / 2 || axis.Labels.Width < 1)
                    {
                        // Only in the first decade loop pass are the few sparse labels added;
                        // later passes just set spaceString.
                        if (isminimunMaximunValueAdded == false)
                        {  
                            if (minDecade > 0)
                            {
                               DrawOneLabel(minDecade, majorlabels, axis, false);
                            }
                            else
                            {
                                // für Werte unter 1 min dekaden sollen auch mindest eine int größer/gleich 10 stehen. die kann größer sein falls min
                                // höher ist, die wird weiter getrimt durch tchart. Stehen dort diese Wert nicht dann, läuft tchart in Fehler (minWert == maxWert
                                DrawOneLabel(0, majorlabels, axis, true);
                            }

                            if (minDecade != maxDecade)
                            {
                               //mind and max add nur wann decade unterschiedlich sind                               
                               DrawOneLabel(minDecade + Math.Abs((maxDecade - minDecade) / 2), majorlabels, axis, true);
                               // Adds a minimum, a middle and a maximum decade label, e.g. decades
                               // 1..5 give 1, 3 and 5.
                               DrawOneLabel(maxDecade, majorlabels, axis, false);
                            }
                            else
                            {
                                //min und max add, dient zum Achsarray wird nicht getrimt
                                axis.Labels.Items.Add(axis.Maximum, string.Empty);
                            }
                                         
                            isminimunMaximunValueAdded = true;
                        }

                        // A single space hides the per-decade major labels while keeping their
                        // positions, so only the sparse labels show text.
                        spaceString = " ";
                    }
                    else
                    {
                        spaceString = string.Empty;
                    }

                    for (int majorlabelsIndex = 0; majorlabelsIndex < majorlabels.Length; majorlabelsIndex++)
                    {
                        // Den korrekten Wert der Beschriftung für die nächste Dekade in der Achse berechnen
                        markingValue = (majorlabels[majorlabelsIndex] * Math.Pow(10, decadeIndex));

                        // Der Wert liegt im sichtbaren Bereich
                        if (markingValue >= axis.Minimum && markingValue <= axis.Maximum)
                        {
                            // Major label value is majorlabels[i] * 10^decade, e.g. 2 at decade 3
                            // gives 2000; only values within the axis range are added.
                            axis.Labels.Items.Add(markingValue, spaceString);        
                        }
                    }                    
                }


                // Minor grid lines are drawn whether or not labels are drawn.
                for (int minorTickIndex = 0; minorTickIndex < minorticks.Length; minorTickIndex++)
                {
                    // Den korrekten Wert der Beschriftung für die nächste Dekade in der Achse berechnen
                    markingValue = (minorticks[minorTickIndex] * Math.Pow(10, decadeIndex));

                    // Der Wert liegt im sichtbaren Bereich
                    if (markingValue >= axis.Minimum && markingValue <= axis.Maximum)
                    {
                        // Pixelkoordinate des Wertes in der Achse berechnen
                        decadeItem = axis.CalcPosValue(markingValue);

                        // Wenn axis.Horizontal=true ist, ist dies die horizontale Achse, andernfalls ist es z.B.
                        // die vertikale Achse
                        if (axis.Horizontal)
                            g.Line(decadeItem, start, decadeItem, end);
                        else
                            g.Line(start, decadeItem, end, decadeItem);
                    }
                }
            }


            if (isDrawLabels)
            {
                // With fewer than four labels, everything is replaced by the plain axis minimum
                // and maximum.
                if ((axis.Labels.Items.Count < 4) )
                {                   
                        axis.Labels.Items.Clear();
                        axis.Labels.Items.Add(axis.Minimum);
                        axis.Labels.Items.Add((axis.Maximum));                                     
                }
            }   
        }
        
        private static void DrawOneLabel(int decade, double[] majorlabels,Axis axis, bool onlyOne)
        {
            double markingValue;
            if(onlyOne)
            {
                // In onlyOne mode only 10^decade is tried, and nothing is added if it lies outside
                // the axis range.
                markingValue = Math.Pow(10, decade );

                if (markingValue >= axis.Minimum && markingValue <= axis.Maximum)
                {
                    axis.Labels.Items.Add(markingValue, string.Empty);
                    return;
                }
            }
            else
            {
                for (int majorlabelsIndex = 0; majorlabelsIndex < majorlabels.Length; majorlabelsIndex++)
                {
                    // Den korrekten Wert der Beschriftung für die nächste Dekade in der Achse berechnen
                    markingValue = (majorlabels[majorlabelsIndex] * Math.Pow(10, decade));

                    // Der Wert liegt im sichtbaren Bereich
                    if (markingValue >= axis.Minimum && markingValue <= axis.Maximum)
                    {
                        axis.Labels.Items.Add(markingValue, string.Empty);
                        // Only the first major label value inside the range is added for this
                        // decade.
                        return;
                    }
                } 
            }
        }

        /// <summary>
        /// Dekade aus einem gegebenen Wert
        /// </summary>
        /// Dieser Wert der entsprechenden Dekade, z.B 10^-3
        /// <returns>Die Dekade zurückgeben, der Wert kann größer oder kleiner 0 sein.</returns>
        private static int GetDecade(double Value)
        {
            // The sign is ignored, so -500 and 500 both give decade 3.
            double workValue = Math.Abs(Value);
            int decade = 0;

            if (workValue >= 1)
            {
                // Counts the digits before the decimal point: 1 gives 1, 999 gives 3, 1000 gives
                // 4.
                while (workValue >= 1)
                {
                    workValue /= 10;
                    decade++;
                }
            }
            else
            {
                // For 0 < x < 1 the result is minus the number of multiplications needed to reach
                // 1, e.g. 0.05 gives -2. A value of 0 gives 0.
                while (workValue > 0 && workValue < 1)
                {
                    workValue *= 10;
                    decade--;
                }
            }

            return decade;
        }

        
        /// <summary>
        /// Titel für die x- und y-Achse bestimmen.
        /// Titel sollen angezeigt werden.
        /// </summary>
        /// Ziel-Chart
        /// Ziel-Grafik vom Chart, wird bei GetHorizontalSize- und CalcPosValue-Aufruf benötigt
        /// maximale Schriftgröße für den Titel der Achse
        public static void SetTeeChartAxisTitle(Steema.TeeChart.TChart chart, System.Drawing.Graphics g)
        {
            SetTitle(chart.Axes.Left, 10, g);
            SetTitle(chart.Axes.Bottom, 10, g);
            SetHeaderTitle(chart, 12, g);
        }

        /// <summary>
        /// Die maximale mögliche Größe für den Header setzen.
        /// Es wird davon ausgegangen, dash vom Chart die Eigenschaft
        /// Header.Text genutzt wird.
        /// </summary>
        /// Ziel-Chart
        /// Ziel-Grafik vom Chart, wird bei MeasureString-Aufruf benötigt
        /// maximale Schriftgröße für den Header
        private static void SetHeaderTitle(Steema.TeeChart.TChart chart, int maxFontSize, System.Drawing.Graphics g)
        {
            TextShape header = chart.Header;
            // Leaves a 20 px margin inside the chart width.
            int maxWidth = chart.Size.Width - 20;

            if (maxWidth <= 0) return;

            // maximale Schriftgröße für den Titel der Achse setzen.
            header.Font.Size = maxFontSize;

            int fontSize = header.Font.Size;
            // Reading the size back after setting it; if it reads 0, fitting is skipped.
            if (fontSize == 0) return;

            // Der anzuzeigende Text ist in der Eigenschaft Title.Text hinterlegt.
            string title = header.Text;
            if (title == string.Empty) return;

            // Der Name der Schriftart des Titels wird aus der Achse gelesen.
            string fontName = header.Font.Name;

            // Die Schrift wird auf ihre Breite gemessen. Reicht der Platz
            // für die Schrift nicht, wird die Schriftgröße fuer den Titel verringert.
            for (int i = 0; i < maxFontSize; i++)
            {
                System.Drawing.Font f = new System.Drawing.Font(fontName, fontSize);
                int stringWidth = (int)g.MeasureString(title, f).Width;
                if (stringWidth > maxWidth)
                    fontSize--;
                else
                {
                    header.Font.Size = fontSize;
                    return;
                }
            }
        }

        /// <summary>
        /// Die maximale mögliche Größe für den Titel der übergebenen Achse setzen.
        /// Es wird davon ausgegangen, dash Title.AngleText = true ist.
        /// </summary>
        /// Ziel-Achse
        /// Ziel-Grafik vom Chart, wird bei GetHorizontalSize- und CalcPosValue-Aufruf benötigt
        /// maximale Schriftgröße für den Titel der Achse
        private static void SetTitle(Axis axis, int maxFontSize, System.Drawing.Graphics g)
        {
            string title = axis.Title.Text;
            if (title == string.Empty) return;

            // Horizontaler Raum in Pixeln für die angegebene Achse, inklusive Titelraum.
            int maxWidth = axis.IAxisSize;

            TextShape shape = axis.Title;
            string fontName = shape.Font.Name;

            // maximale Schriftgröße für den Titel der Achse setzen.
            shape.Font.Size = maxFontSize;
            int fontSize = shape.Font.Size;

            // Wenn keine Schriftgröße für den Titel festgelegt ist,
            // wird er nicht angezeigt.
            if (fontSize == 0) return;

            // Schrift anhand der Breite messen. Reicht der Platz
            // für die Schrift nicht, wird die Schriftgröße fuer den Titel verringert.
            for (int i = 0; i < maxFontSize; i++)
            {
                System.Drawing.Font f = new System.Drawing.Font(fontName, fontSize);
                int stringwidth = (int)g.MeasureString(title, f).Width;
                if (stringwidth > maxWidth)
                    fontSize--;
                else
                {
                    shape.Font.Size = fontSize;
                    return;
                }
            }
        }

        /// <summary>
        /// Methode zur Darstellung der Logarithmischen y-Achse oben/unten der GraphicView
        /// </summary>
        internal static void GenerateLogLabels(TChart tChart, double minGraphValue, double maxGraphValue)
        {
            double zeroValue = 0;

            tChart.Axes.Bottom.Labels.Items.Clear();
            tChart.Axes.Left.Labels.Items.Clear();

            // With both bounds zero there is no range, so all labels are hidden.
            if (minGraphValue == zeroValue && maxGraphValue == zeroValue)
            {
                tChart.Axes.Bottom.Labels.Alternate = false;
                tChart.Axes.Left.Labels.Style = AxisLabelStyle.None;
                tChart.Axes.Bottom.Labels.Style = AxisLabelStyle.None;
                return;
            }

            // A single non-zero value gets one bottom label.
            if (minGraphValue == maxGraphValue && minGraphValue != zeroValue)
            {
                tChart.Axes.Bottom.Labels.Alternate = false;
                tChart.Axes.Bottom.Labels.Items.Add(minGraphValue);
                tChart.Axes.Left.Labels.Style = AxisLabelStyle.Auto;
                tChart.Axes.Bottom.Labels.Style = AxisLabelStyle.Value;
                return;
            }


            List<double> lowLabels = new List<double>();
            List<double> highLabels = new List<double>();
            int basis = 10;
            double labelValue = 0;
            int index = 1;


            //Es setzen von 1_labels als kleinsten def. Werte in der Log. y-Achse des Graphcanavasen
            lowLabels.Add(minGraphValue);

            // Decades start at index 1 (10^1), so values below 10 other than minGraphValue itself
            // are never labelled. Per decade, 1x goes to lowLabels and 2x, 3x and 5x go to
            // highLabels, strictly inside (min, max). Example: min 15, max 600 gives 100 as a low
            // label and 20, 30, 50, 200, 300, 500 as high labels.
            while (labelValue < maxGraphValue)
            {
                // The loop stops once a computed value reaches maxGraphValue. A max of 0 or below
                // skips the loop.
                labelValue = 1 * Math.Pow(basis, index);
                if (labelValue > minGraphValue && labelValue < maxGraphValue)
                    lowLabels.Add(labelValue);

                labelValue = 2 * Math.Pow(basis, index);
                if (labelValue > minGraphValue && labelValue < maxGraphValue)
                    highLabels.Add(labelValue);

                labelValue = 3 * Math.Pow(basis, index);
                if (labelValue > minGraphValue && labelValue < maxGraphValue)
                    highLabels.Add(labelValue);

                labelValue = 5 * Math.Pow(basis, index);
                if (labelValue > minGraphValue && labelValue < maxGraphValue)
                    highLabels.Add(labelValue);

                index++;
            }

            //Es setzen von 1_labels als höchsten def. Werte in der Log. y-Achse des Graphcanavasen
            lowLabels.Add(maxGraphValue);

            foreach (double value in lowLabels)
            {
                var val = value;
                tChart.Axes.Bottom.Labels.Items.Add(val);
            }

            foreach (double value in highLabels)
            {
                var val = value;
                // High labels get a single space, so their ticks show without text; together with
                // Alternate set below, only the low labels are printed.
                tChart.Axes.Bottom.Labels.Items.Add(val, " ");
            }

            tChart.Axes.Left.Labels.Style = AxisLabelStyle.Auto;
            tChart.Axes.Bottom.Labels.Style = AxisLabelStyle.Value;
            tChart.Axes.Bottom.Labels.Alternate = true;
        }

        /// <summary>
        /// Methode zur Darstellung der linear/logarithmisch bezifferten TeeChart Achsen
        /// </summary>
        internal static void AxesScals(Axis axis, bool logarithmic)
        {
            if (logarithmic)
            {
                AxesScalsLogarithmic(axis);
                return;
            }       
                     
            AxesScalsLinear(axis);
        }

        private static void AxesScalsLinear(Axis axis)
        {
            axis.Labels.Items.Clear();
            axis.Logarithmic = false;
            axis.Labels.Style = AxisLabelStyle.Value;
            // Setting Value then Auto leaves the style at Auto; the first assignment is
            // overwritten.
            axis.Labels.Style = AxisLabelStyle.Auto;
            axis.SetMinMax(axis.Minimum, axis.Maximum);
        }

        private static void AxesScalsLogarithmic(Axis axis)
        {
            int lowDecade = 0;
            int highDecade = 0;
            bool isMinIs0 = false;

            axis.Labels.Items.Clear();
            
            try
            {
                axis.Logarithmic = true;                    
            }
            catch (Exception ex)
            {
                // If switching to logarithmic throws, the exception text is shown and the axis
                // goes back to linear scaling.
                new MessageBoxView(ex.ToString());
                axis.Logarithmic = false;
            }                

            if (axis.Minimum == 0 && axis.Maximum == 0)
            {
                AxesScalsLinear(axis);
                return;
            }

            if (axis.Minimum == 0)
            {
                isMinIs0 = true;       
                        
                // A zero minimum has no logarithm, so the lower decade is derived from the
                // maximum. Example: max 0.05 gives highDecade -2 and lowDecade -3.
                highDecade = (int)Math.Floor(Math.Log10(Math.Abs(axis.Maximum)));
                if (highDecade <= -10)
                {
                    // For a maximum at or below about 1e-10, only one label is shown and the
                    // minimum becomes one decade lower.
                    double value = Math.Pow(10, highDecade); 
                    double minValue = Math.Pow(10, (highDecade - 1));
                    axis.Labels.Items.Add(value, value.ToString("#.#"));
                    axis.SetMinMax(minValue, axis.Maximum);
                    return;
                }
                else if (highDecade < 0 && highDecade > -10)
                {
                    lowDecade = highDecade - 1;
                }
                else
                {
                    // For a maximum of 1 or more, the range starts at 10^0.
                    lowDecade = 0;
                }
            }

            if (axis.Minimum != 0 && axis.Maximum != 0)
            {
                // Example: min 0.5 and max 2000 give decades -1 and 3, so labels run from 0.1 to
                // 1000.
                lowDecade = (int)Math.Floor(Math.Log10(Math.Abs(axis.Minimum)));
                highDecade = (int)Math.Floor(Math.Log10(Math.Abs(axis.Maximum)));
            }
           
            // Within one decade, labels go at the minimum, the midpoint and the maximum instead of
            // decade values.
            if ((highDecade - lowDecade) == 0)
            {
                List<double> List = new List<double>();
                List.Add(axis.Minimum);
                List.Add((axis.Minimum + axis.Maximum) /2);
                List.Add(axis.Maximum);
                SetAxisManualValue( axis, List);
                return;
            }

            //benotigen wir die erste und letzte Dekade, also 10^X wo der Peilbereichintervall liegt
            List<double> decadeValues = GetDecadeValue(lowDecade, highDecade - lowDecade);
            decadeValues.Sort();

            // Only about five decade labels get text; the others are ticks with a blank label.
            List<int> visibleIndex = GetVisebleIndex(decadeValues.Count);
            for (int i = 0; i < decadeValues.Count; i++)
            {
                if (visibleIndex.Contains(i)) 
                {
                    if (decadeValues[i] < 0.01)
                    {
                        axis.Labels.Items.Add(decadeValues[i], decadeValues[i].ToString("0.0#######"));
                    }
                    else if (decadeValues[i] > 1000)
                    {
                        axis.Labels.Items.Add(decadeValues[i], decadeValues[i].ToString("#.#"));
                    }
                    else
                    {
                        axis.Labels.Items.Add(decadeValues[i], decadeValues[i].ToString());
                    }
                }
                else
                {
                    axis.Labels.Items.Add(decadeValues[i], " "); 
                }
            }

            //Skalierung der Achsenbeschriftung, Chart der Minimwert linear darstellen

            if (isMinIs0 == false)
            {
                axis.SetMinMax(axis.Minimum, axis.Maximum);
            }
            else if (decadeValues.Count >= 2)
            {
                // With a zero minimum, the axis starts at the first decade, since a
                // log axis cannot start at 0.
                axis.SetMinMax(decadeValues[0], axis.Maximum);

            }

            //Für kleine Freqrang, wenn kein dekade übernehmbar ist.
            if(decadeValues.Count <= 2)
            {
                // With two or fewer decade values, the minimum and maximum are added as extra
                // labels after the decade labels.
                List<double> List = new List<double>();
                List.Add(axis.Minimum);               
                List.Add(axis.Maximum);
                SetAxisManualValue( axis, List);
            }
        }

        private static void SetAxisManualValue(Axis axis, List<double> axisValue)
        {
            for (int i = 0; i < axisValue.Count; i++)
            {
                if (axisValue[i] < 0.01)
                {
                    axis.Labels.Items.Add(axisValue[i], axisValue[i].ToString("0.0#######"));
                }
                else if (axisValue[i] > 1000)
                {
                    axis.Labels.Items.Add(axisValue[i], axisValue[i].ToString("#.#"));
                }
                else
                {
                    axis.Labels.Items.Add(axisValue[i], axisValue[i].ToString("0.00"));
                }
            }

            axis.Labels.Style = AxisLabelStyle.Value;
            axis.Labels.Style = AxisLabelStyle.Auto;
        }
        
        private static List<int> GetVisebleIndex(int count)
        {
            int mitte = 0;
            int links = 0;
            int rechts = 0;
            List<int> visibleIndex = new List<int>();

            // Up to five entries are all visible.
            if (count <= 5)
            {
                for (int i = 0; i < count; i++)
                {
                    visibleIndex.Add(i);
                }
                return visibleIndex;
            }

            if((count % 2) == 0)
            {
                mitte = count/2;
            }
            else
            {
                mitte = (count + 1)/2;
            }

            links = (mitte + 1)/2;
            // Example: count 10 gives mitte 5, links 3 and rechts 7, so indices 0, 2, 4, 6 and 9
            // are visible. Count 7 gives 0, 1, 3, 4 and 6.
            rechts = (mitte + count)/2;

            visibleIndex.Add(0);
            visibleIndex.Add(links - 1);
            visibleIndex.Add(mitte - 1);
            visibleIndex.Add(rechts - 1);
            visibleIndex.Add(count - 1);

            return visibleIndex;
        }

        private static List<double> GetDecadeValue(int minimumExp, int decadeCount)
        {
            List<double> result = new List<double>();

            for (int i = 0; i <= decadeCount; i++ )
            {
                result.Add(Math.Pow(10, minimumExp));
                minimumExp++;
            }

            return result;
        }
    }
}
