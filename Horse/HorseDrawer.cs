/*
 * Draws a race-track picture on a WinForms panel, with each named value shown as a horse image
 * placed along the width by its value over a textured track. The public overload stores the panel,
 * the items, the field name, the direction flag and the track type in static fields, then calls
 * the parameterless DrawHorses, which can be called again to redraw from those fields. Drawing
 * goes straight onto the panel through CreateGraphics; the PictureBox and Label objects built
 * during a draw only carry positions, sizes, images and text for it. Because the state is static,
 * a later call with another panel replaces the earlier one for every caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using HorseRacing.Common.Helpers;
using Horse.Properties;

namespace Horse
{

    /// <summary>
    /// Name and value for one horse; DrawHorses sorts by Value and may overwrite Value on the items
    /// of its DeepClone result.
    /// </summary>
    [Serializable]
    public class SortItem
    {
        public string Name;
        public decimal Value;
        public SortItem() { }
        public SortItem(string name, decimal value)
        {
            Name = name;
            Value = value;
        }
    }


    public static class HorseDrawer
    {
        private static Panel _horsePanel;
        private static List<SortItem> _innerParticipants;
        private static string _fieldName;
        private static bool _byClock;
        private static string _trackType;

        /// <summary>
        /// Loaded from resources once, when the class is first used, and shared by every draw.
        /// </summary>
        private static Image _horseImage = new Bitmap(Resources.HorseClock);
        private static Image _horseAntiImage = new Bitmap(Resources.HorseAnti);
        private static Image _grassImage = new Bitmap(Resources.grass);
        private static Image _dirtImage = new Bitmap(Resources.Dirt);
        private static Image _syntImage = new Bitmap(Resources.Synthetic);

        public static void DrawHorses()
        {
            // Nothing is drawn until the overload has stored a panel. An empty item list clears
            // the panel to white instead of drawing a track.
            if (_horsePanel == null) return;
            if (_innerParticipants.Count > 0)
            {
                // Sorted ascending, so the first item holds the minimum and the last the maximum.
                var data = _innerParticipants.DeepClone().OrderBy(si => si.Value).ToList();

                var maxValue = data.Last().Value;
                var minValue = data.First().Value;

                // For the listed field names, matched case-insensitively, values are flipped so
                // the largest original value becomes 0. Example: 3, 5, 9 become 6, 4, 0; the order
                // stays the same, so minValue is now the last item (0) and maxValue the first (6).
                // Apart from case, names must match exactly, including the trailing space in "CR
                // ".
                if (!(string.Compare(_fieldName, "API", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "1LS", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "2LS", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "3LS", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "Peak", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "Base", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "BRT", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "PRT", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "HCP", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "Win%", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "PLC%", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "DWP", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "DPP", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "TWP", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "TPP", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "GWP", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "GPP", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "MyCalc", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "AvBase", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "RS", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "TRT", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "WGT", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "Earnings", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "$", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "Przwon", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "CR ", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "CR+", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "MR+", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "MR", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "CNS1", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "CNS2", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "CNS3", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "CNS4", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "CNS5", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "CNS6", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "CNS7", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "CNS8", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "CNS9", true, CultureInfo.InvariantCulture) != 0 &&
                    string.Compare(_fieldName, "CNS10", true, CultureInfo.InvariantCulture) != 0))
                {
                    foreach (var item in data)
                    {
                        item.Value = maxValue - item.Value;
                    }

                    minValue = data.Last().Value;
                    maxValue = data.First().Value;
                }

                // Scales the value span to the panel width less 150 pixels; for example, a width
                // of 750 and a span of 6 give a ratio of 100. When all values are equal every
                // value minus minValue is 0, so all horses share the left offset whatever the
                // ratio.
                decimal ratio;
                if (maxValue == minValue)
                    ratio = (_horsePanel.Width - 150);
                else
                    ratio = (_horsePanel.Width - 150) / (maxValue - minValue);

                // The panel does not keep what is drawn through CreateGraphics, so a repaint of
                // the panel erases the horses until DrawHorses runs again.
                var g = _horsePanel.CreateGraphics();

                // Grass is the default. Only the exact, case-sensitive strings "Dirt" and "Synth."
                // pick another texture; "Turf" or any other value keeps grass.
                var brush = new TextureBrush(_grassImage, System.Drawing.Drawing2D.WrapMode.TileFlipXY);

                if (_trackType == "Turf")
                {
                    brush.Dispose();
                    brush = new TextureBrush(_grassImage, System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                }

                if (_trackType == "Dirt")
                {
                    brush.Dispose();
                    brush = new TextureBrush(_dirtImage, System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                }

                if (_trackType == "Synth.")
                {
                    brush.Dispose();
                    brush = new TextureBrush(_syntImage, System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                }

                g.FillRectangle(brush, 0, 0, _horsePanel.Width, _horsePanel.Height);
                brush.Dispose();

                // Clears the panel's child controls; the PictureBoxes and Labels built below are
                // not added to it.
                _horsePanel.Controls.Clear();
                var labels = new List<Label>();

                var pics = new List<PictureBox>();

                for (int i = 0; i < data.Count; i++)
                {
                    // _horseImage is used when _byClock is false and _horseAntiImage when it is
                    // true; the 110 by 58 size becomes the drawn rectangle.
                    var horsePic = new PictureBox
                    {
                        Size = new Size(110, 58),
                        SizeMode = PictureBoxSizeMode.StretchImage,
                        Image = !_byClock ? _horseImage : _horseAntiImage,
                        BackColor = Color.Transparent,
                        BorderStyle = BorderStyle.None
                    };

                    var label = new Label
                    {
                        BackColor = Color.Wheat
                    };

                    _horsePanel.CreateControl();
                    float y = 10;
                    // Horses cycle through four rows by index: i % 4 of 0, 1, 2 and 3 gives y =
                    // 20, 120, 70 and 170, with each name drawn 18 pixels above its horse.
                    if (i % 4 == 0)
                    {
                        y = 20;
                    }
                    if (i % 4 == 2)
                    {
                        y = y + 60;
                    }
                    if (i % 4 == 1)
                    {
                        y = y + 110;
                    }
                    if (i % 4 == 3)
                    {
                        y = y + 160;
                    }
                    int labelY, labelX;

                    // With _byClock false, x is (value - minValue) * ratio + 50; with it true, x
                    // is mirrored as (maxValue - value) * ratio + 10. Example with min 0, max 6
                    // and ratio 100: a value of 4 gives x = 450 or 210. Convert.ToInt32 rounds the
                    // decimal to the nearest integer, with halves going to even.
                    var x = !_byClock ? (data[i].Value - minValue) * ratio : (maxValue - data[i].Value) * ratio;

                    x = !_byClock ? Convert.ToInt32(x) + 50 : Convert.ToInt32(x) + 10;

                    horsePic.Location = new Point(Convert.ToInt32(x), Convert.ToInt32(y));

                    labelX = Convert.ToInt32(x);
                    labelY = Convert.ToInt32(y) - 18;
                    label.Location = new Point(labelX, labelY);
                    label.Text = data[i].Name;
                    horsePic.Tag = label.Text;
                    label.Font = FontHelper.GetFont10();
                    // The measured text width plus 1 pixel and a fixed height of 16 size the wheat
                    // box drawn behind the name.
                    label.Size = new Size((int)g.MeasureString(label.Text, label.Font).Width + 1, 16);
                    pics.Add(horsePic);
                    labels.Add(label);
                }

                // All horses are drawn before any label, so every name box lands on top of any
                // horse image it overlaps.
                foreach (PictureBox pic in pics)
                {
                    Rectangle r = new Rectangle(pic.Location, pic.Size);
                    g.DrawImage(pic.Image, r);
                }

                foreach (Label label in labels)
                {
                    g.FillRectangle(Brushes.Wheat, label.Location.X, label.Location.Y, label.Size.Width, label.Size.Height);

                    g.DrawString(label.Text,
                        FontHelper.GetFont10(), Brushes.Black, label.Location);
                }
                g.Dispose();
            }
            else
            {
                var g = _horsePanel.CreateGraphics();
                g.Clear(Color.White);
                g.Dispose();
            }
        }

        /// <summary>
        /// Вычисляет положение лошадей
        /// </summary>
        /// <param name="horsePanel">Панель, на которой рисуются лошади</param>
        /// <param name="participants">Значения</param>
        /// <param name="fieldName">имя поля для рисования</param>
        public static void DrawHorses(Panel horsePanel, List<SortItem> participants, string fieldName, bool byClock, string trackType)
        {
            // The list reference itself is stored, so a parameterless redraw uses the list's
            // contents at that time.
            _horsePanel = horsePanel;
            _innerParticipants = participants;
            _fieldName = fieldName;
            _byClock = byClock;
            _trackType = trackType;
            DrawHorses();
        }
    }
}
