/*
 * NUnit tests drive a FontControl through its named parts and check the formatting it puts on its
 * RichTextBox. They run on an STA thread, as WPF controls require. Setup builds a fresh box and
 * control before every test, so each test starts from the control's loaded defaults. A test sets a
 * part's value or clicks a toggle, then reads the matching property back from the box or its
 * document.
 */
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using NUnit.Framework;
using Xceed.Wpf.Toolkit;

namespace Solredex.CC.FontCompleteContorl.Tests
{
    // Each test joins the control to its RichTextBox as a host does and raises Loaded as a window would.
    [TestFixture, Apartment(ApartmentState.STA)]
    public class FontControlTests
    {
        /// <summary>
        /// Replaced by Load before every test, so no formatting carries over from one test to the
        /// next.
        /// </summary>
        RichTextBox box;
        FontControl control;

        [SetUp]
        public void Load()
        {
            box = new RichTextBox();
            control = new FontControl(box);
            control.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
        }

        /// <summary>
        /// FindName gives null for a name outside the control's name scope, so a wrong name makes
        /// the test fail at that part's first use.
        /// </summary>
        T Part<T>(string name) => (T)control.FindName(name);

        // As a click does: the toggle changes state, then Click is raised.
        void Click(ToggleButton button, bool? isChecked)
        {
            button.IsChecked = isChecked;
            button.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
        }

        [Test]
        public void LoadFillsTheListsAndSetsSongTi10pt()
        {
            ComboBox sizes = Part<ComboBox>("cbox_FontSize");
            // Enumerable.Range(8, 21) is 8 through 28, so the list must hold exactly those
            // integers in that order.
            Assert.That(sizes.Items, Is.EqualTo(Enumerable.Range(8, 21)));
            Assert.That(sizes.SelectedItem, Is.EqualTo(10));
            // Size 10 is in points: 10 × 96 / 72 = 40/3 ≈ 13.33 device-independent pixels,
            // compared within a tolerance.
            Assert.That(box.FontSize, Is.EqualTo(40.0 / 3).Within(1e-9));
            Assert.That(Part<ComboBox>("cbox_FontList").Items, Is.Not.Empty);
            Assert.That(box.FontFamily.Source, Is.EqualTo("宋体"));
        }

        [Test]
        public void PickingAFontSetsItOnTheBox()
        {
            ComboBox fonts = Part<ComboBox>("cbox_FontList");
            // Takes any listed font other than the default so that the pick is a real change;
            // First throws if the default is the only font.
            string name = fonts.Items.Cast<string>().First(font => font != "宋体");
            fonts.SelectedItem = name;
            Assert.That(box.FontFamily.Source, Is.EqualTo(name));
            // Text that matches no item clears SelectedItem, and the box must keep the last valid
            // family rather than take that text.
            fonts.Text = "No Such Font";
            Assert.That(fonts.SelectedItem, Is.Null);
            Assert.That(box.FontFamily.Source, Is.EqualTo(name));
        }

        [Test]
        public void PickingSize12SetsSixteenPixels()
        {
            Part<ComboBox>("cbox_FontSize").SelectedItem = 12;
            // 12 pt × 96 / 72 = 16 pixels.
            Assert.That(box.FontSize, Is.EqualTo(16.0).Within(1e-9));
        }

        [Test]
        public void BoldToggleIsBoldOnlyWhenChecked()
        {
            ToggleButton bold = Part<ToggleButton>("bnt_Bold");
            Click(bold, true);
            Assert.That(box.FontWeight, Is.EqualTo(FontWeights.Bold));
            Click(bold, false);
            Assert.That(box.FontWeight, Is.EqualTo(FontWeights.Normal));
            Click(bold, true);
            // The indeterminate null state counts as unchecked, so the weight falls back to Normal
            // just as it does for false.
            Click(bold, null);
            Assert.That(box.FontWeight, Is.EqualTo(FontWeights.Normal));
        }

        [Test]
        public void ItalicToggleSetsAndClearsItalic()
        {
            ToggleButton italic = Part<ToggleButton>("bnt_Tilt");
            Click(italic, true);
            Assert.That(box.FontStyle, Is.EqualTo(FontStyles.Italic));
            Click(italic, false);
            Assert.That(box.FontStyle, Is.EqualTo(FontStyles.Normal));
        }

        [Test]
        public void UnderlineToggleUnderlinesTheWholeDocument()
        {
            // The single run gives the whole-document range some text to carry the decoration.
            box.Document = new FlowDocument(new Paragraph(new Run("text")));
            TextRange all = new TextRange(box.Document.ContentStart, box.Document.ContentEnd);
            ToggleButton underline = Part<ToggleButton>("bnt_Underscore");

            Click(underline, true);
            // Underline is read from the document's text range, not from the box, and Single
            // requires exactly one decoration.
            TextDecorationCollection decorations = (TextDecorationCollection)all.GetPropertyValue(Inline.TextDecorationsProperty);
            Assert.That(decorations.Single().Location, Is.EqualTo(TextDecorationLocation.Underline));
            Assert.That(control.isUnderscore, Is.True);

            Click(underline, false);
            // Cleared decorations may read back as null or as an empty collection, so either
            // passes.
            Assert.That(all.GetPropertyValue(Inline.TextDecorationsProperty), Is.Null.Or.Empty);
            Assert.That(control.isUnderscore, Is.False);
        }

        [Test]
        public void PickedColourKeepsItsAlphaOnTheBox()
        {
            // Alpha 128 shows that the colour reaches the brush unchanged, alpha included, rather
            // than made opaque.
            Color halfRed = Color.FromArgb(128, 255, 0, 0);
            // Set directly rather than through the picker's list, so only the property-change
            // callback raises SelectedColorChanged.
            Part<ColorPicker>("ColorPicker_Color").SelectedColor = halfRed;
            Assert.That(((SolidColorBrush)box.Foreground).Color, Is.EqualTo(halfRed));
        }
    }
}
