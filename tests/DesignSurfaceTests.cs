/*
 * Tests for the design surface. They cover saving a screen holding every control type to its
 * screen file and loading it back, the rule of one graph or histogram per screen, rejected blank
 * text, pasting a copied control, and removing a screen. The static screen list and the element
 * name registry are shared by all tests, so tests that depend on fresh names reset them first.
 * Several tests build DesignScreen objects directly, and others drop templates through
 * DropNewControl, which applies the surface's acceptance rules.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EmbedUIResEditor.Classes;
using EmbedUIResEditor.DesignElements;
using Xunit;

namespace EmbedUIResEditor.Tests
{
    public class DesignSurfaceTests
    {
        /// <summary>
        /// Sets the location before adding, so the control goes onto the screen at its final design
        /// point through AddNewControl.
        /// </summary>
        private static T Add<T>(DesignScreen screen, T control, int x, int y) where T : DesignControl
        {
            control.ElementLocation = new Point(x, y);
            screen.AddNewControl(control);
            return control;
        }

        [Fact]
        public void ScreenWithEveryControlTypeComesBackFromItsScreenFile()
        {
            // Clearing the screen list and the name registry first gives predictable element
            // names, whatever earlier tests created.
            DesignScreen.Reset();
            DesignElement.Reset();
            DesignScreen.ScreenSize = new Size(320, 240);
            DesignScreen screen = new DesignScreen();
            screen.ScreenBckColor = Color.FromArgb(10, 20, 30);

            // The button links to its own screen, so after reloading the link has to match the
            // reloaded screen's name.
            Add(screen, new DesignButton(), 10, 11).LinkScreen = screen.ElementName;
            Add(screen, new DesignCheckBox(), 20, 21);
            Add(screen, new DesignOptionButton(), 30, 31).OptionButtonGroup = "Colours";
            Add(screen, new DesignSlideBar(), 40, 41).SliderOrientation = FontOrientations.GL_LEFT_VERTICAL;
            Add(screen, new DesignSwitch(), 50, 51).DisabledStateText = "Off";
            Add(screen, new DesignComboBox(), 60, 61).ComboBoxOptions = new[] { "Red", "Green" };
            Add(screen, new DesignIcon(), 70, 71).Size = new Size(32, 16);
            DesignLabel label = Add(screen, new DesignLabel(), 80, 81);
            label.FontSize = STM32FontSizes.FONT_BIG;
            label.FontColor = Color.FromArgb(0, 0, 255);
            // AddNewControl accepts both a graph and a histogram on one screen here, unlike
            // DropNewControl in the refusal test. Both sit at 0,0, so their positions are left out
            // of the checks below.
            Add(screen, new DesignGraph(), 0, 0).LegendX = "Time";
            Add(screen, new DesignHistogram(), 0, 0).LegendY = "Count";

            EmbeddedScreen saved = new EmbeddedScreen();
            // The design screen's state is copied into the serializable EmbeddedScreen, and that
            // object is what gets written to the .ecr file.
            screen.UpdateEmbeddedElement(saved);
            string file = Path.Combine(TestApp.NewFolder(), screen.ElementName + ".ecr");
            saved.Serialize(file);

            // As on Open: the old names are forgotten before the screen is made again.
            screen.Dispose();
            DesignElement.Reset();
            DesignScreen loaded = new DesignScreen();
            // Loading runs the other way: the file becomes an EmbeddedScreen, which fills a fresh
            // DesignScreen.
            EmbeddedScreen.DeSerialize(file).UpdateDesignElement(loaded);

            // Colours are compared by ARGB value, because Color equality also compares whether a
            // colour is named.
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), loaded.ScreenBckColor.ToArgb());
            // The controls have to come back in the order they were added, with their concrete
            // types.
            Assert.Equal(new[] { typeof(DesignButton), typeof(DesignCheckBox), typeof(DesignOptionButton), typeof(DesignSlideBar), typeof(DesignSwitch),
                typeof(DesignComboBox), typeof(DesignIcon), typeof(DesignLabel), typeof(DesignGraph), typeof(DesignHistogram) },
                loaded.Controls.Cast<Control>().Select(c => c.GetType()).ToArray());
            // Only the first eight controls are checked, since the graph and histogram were placed
            // at 0,0.
            Assert.Equal(new[] { 10, 20, 30, 40, 50, 60, 70, 80 }, loaded.Controls.Cast<DesignElement>().Take(8).Select(c => c.ElementLocation.X).ToArray());
            Assert.Equal(new[] { 11, 21, 31, 41, 51, 61, 71, 81 }, loaded.Controls.Cast<DesignElement>().Take(8).Select(c => c.ElementLocation.Y).ToArray());

            Assert.Equal(loaded.ElementName, ((DesignButton)loaded.Controls[0]).LinkScreen);
            Assert.Equal("Colours", ((DesignOptionButton)loaded.Controls[2]).OptionButtonGroup);
            Assert.Equal(FontOrientations.GL_LEFT_VERTICAL, ((DesignSlideBar)loaded.Controls[3]).SliderOrientation);
            Assert.Equal("Off", ((DesignSwitch)loaded.Controls[4]).DisabledStateText);
            Assert.Equal(new[] { "Red", "Green" }, ((DesignComboBox)loaded.Controls[5]).ComboBoxOptions);
            Assert.Equal(new Size(32, 16), ((DesignIcon)loaded.Controls[6]).Size);
            Assert.Equal(STM32FontSizes.FONT_BIG, ((DesignLabel)loaded.Controls[7]).FontSize);
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), ((DesignLabel)loaded.Controls[7]).FontColor.ToArgb());
            Assert.Equal("Time", ((DesignGraph)loaded.Controls[8]).LegendX);
            Assert.Equal("Count", ((DesignHistogram)loaded.Controls[9]).LegendY);
            loaded.Dispose();
        }

        [Fact]
        public void SecondGraphOrHistogramOnAScreenIsRefused()
        {
            DesignScreen screen = new DesignScreen();

            // The first graph is accepted. Any later graph or histogram on the same screen is
            // refused with null, whether it is dropped fresh or pasted, with the last argument set
            // to true.
            Assert.NotNull(screen.DropNewControl(TestApp.Template<DesignGraph>(), new Point(5, 5), false));
            Assert.Null(screen.DropNewControl(TestApp.Template<DesignHistogram>(), new Point(5, 5), false));
            Assert.Null(screen.DropNewControl(TestApp.Template<DesignGraph>(), new Point(5, 5), true));
            // Ordinary controls are still accepted after a refusal.
            DesignButton button = (DesignButton)screen.DropNewControl(TestApp.Template<DesignButton>(), new Point(7, 9), false);

            // Two controls means neither refused drop added anything.
            Assert.Equal(2, screen.Controls.Count);
            Assert.Equal(new Point(7, 9), button.ElementLocation);
            // A dropped control becomes the selected one.
            Assert.True(button.IsSelected);
            screen.Dispose();
        }

        [Fact]
        public void TextOfOnlySpacesIsIgnoredSoTheOptionButtonStillPaints()
        {
            DesignScreen screen = new DesignScreen();
            DesignOptionButton button = (DesignOptionButton)screen.DropNewControl(TestApp.Template<DesignOptionButton>(), new Point(1, 1), false);
            string text = button.ElementText;

            // Text made only of spaces is rejected and the earlier text is kept.
            button.ElementText = "  ";

            Assert.Equal(text, button.ElementText);
            // Getting and disposing the graphics checks that the button can still paint with its
            // kept text.
            button.GetGraphics().Dispose();
            screen.Dispose();
        }

        [Fact]
        public void PastedControlTakesTheCopiedPropertiesAtTheMenuPoint()
        {
            DesignScreen screen = new DesignScreen();
            DesignSwitch copied = (DesignSwitch)screen.DropNewControl(TestApp.Template<DesignSwitch>(), new Point(1, 1), false);
            copied.ElementText = "Light";
            copied.DisabledStateText = "Dark";

            // With paste set to true, the copied control acts as the template. Its text and
            // disabled text carry over, but the copy gets a new name and the drop point.
            DesignSwitch pasted = (DesignSwitch)screen.DropNewControl(copied, new Point(40, 50), true);

            Assert.NotEqual(copied.ElementName, pasted.ElementName);
            Assert.Equal("Light", pasted.ElementText);
            Assert.Equal("Dark", pasted.DisabledStateText);
            Assert.Equal(new Point(40, 50), pasted.ElementLocation);
            // Selection moves to the pasted control.
            Assert.False(copied.IsSelected);
            screen.Dispose();
        }

        [Fact]
        public void RemovedScreenIsGoneAndTheFirstRemainingOneBecomesHome()
        {
            DesignProject project = new DesignProject(TestApp.ProjectFile("Removal"));
            project.Reset();
            DesignScreen first = new DesignScreen();
            DesignScreen second = new DesignScreen();
            // The removed screen is made home, so removing it forces a new home screen.
            project.HomeScreen = second;
            string name = second.ElementName;

            Assert.True(project.RemoveScreen(name));

            // Removal takes the screen out of the static list and frees its name in the registry.
            Assert.DoesNotContain(second, DesignScreen.ScreenList);
            Assert.Null(DesignElement.GetElementByName(name));
            // The home screen falls to the first remaining screen, and it is checked on the static
            // DesignScreen.HomeScreen.
            Assert.Same(first, DesignScreen.HomeScreen);
            // Removing the same name again finds nothing and returns false.
            Assert.False(project.RemoveScreen(name));
            // The freed name can be taken by another screen.
            Assert.True(first.Rename(name));
            first.Dispose();
        }
    }
}
