/*
 * Tests for the C text that the embedded element classes produce: a button's control declaration,
 * placement call and handler, a combo box's per-option handler name, and the paired parameters of
 * the shared function-comment writer. The static screen size and the control ID counter are set
 * before any text is generated, because the expected numbers depend on them.
 */
using System;
using System.Drawing;
using System.Text;
using EmbedUIResEditor.DesignElements;
using Xunit;

namespace EmbedUIResEditor.Tests
{
    public class CodeGenerationTests
    {
        [Fact]
        public void ButtonCodeMirrorsXAgainstTheScreenSizeAndShowsItsLinkedScreen()
        {
            DesignScreen.ScreenSize = new Size(320, 240);
            EmbeddedScreen screen = new EmbeddedScreen { Name = "Main" };
            EmbeddedButton button = new EmbeddedButton { Name = "Go", Text = "Start", Location = new Point(10, 20), LinkScreen = "Next", Parent = screen };
            // The counter is reset after the button is built and before any text is generated, and
            // the declaration below expects ID 1.
            EmbeddedElement.ResetControlID();

            Assert.Equal("\tGL_PageControls_TypeDef* Go= NewButton(1,\"Start\",Main_Go_Click);" + Environment.NewLine, button.GenerateControlDeclarations());
            // The X written is the screen width minus one minus the design X: 320 - 1 - 10 = 309.
            // Y stays at 20.
            Assert.Equal("\tAddPageControlObj(309,20,Go,&Main);" + Environment.NewLine, button.GenerateControlDefinitions());
            Assert.Contains("\tShow_Next();", button.GenerateHandlerDefinitions());
            Assert.Contains("  * @retval None", button.GenerateHandlerDeclarations());

            // With an empty link the handler body has no Show_ call at all.
            button.LinkScreen = "";
            Assert.DoesNotContain("Show_", button.GenerateHandlerDefinitions());
        }

        [Fact]
        public void ComboBoxOptionHandlersAreDeclaredDefinedAndReferencedUnderOneName()
        {
            EmbeddedScreen screen = new EmbeddedScreen { Name = "Main" };
            // The option's spaces are trimmed, and the handler name is screen, control, option and
            // Selected joined by underscores. The three assertions check that the reference, the
            // body and the prototype all use that one name.
            EmbeddedComboBox combo = new EmbeddedComboBox { Name = "Colours", ComboBoxOptions = new[] { " Red " }, Parent = screen };

            Assert.Contains(",Main_Colours_Red_Selected);", combo.GenerateControlDefinitions());
            Assert.Contains("void Main_Colours_Red_Selected()", combo.GenerateHandlerDefinitions());
            Assert.Contains("void Main_Colours_Red_Selected(void);", combo.GenerateHandlerDeclarations());
        }

        [Fact]
        public void FunctionCommentTakesParametersInPairs()
        {
            StringBuilder sb = new StringBuilder();
            // The arguments after the return text are read as name and note pairs, so "count"
            // becomes an @param line and "how many" its @note.
            EmbeddedProject.AddFunctionComment(sb, 0, "Brief", "", "Zero on success", "count", "how many");

            Assert.Contains("  * @param count", sb.ToString());
            Assert.Contains("  * @note how many", sb.ToString());
            Assert.Contains("  * @retval Zero on success", sb.ToString());
            // A lone name with no note, giving an odd count of trailing arguments, throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => EmbeddedProject.AddFunctionComment(new StringBuilder(), 0, "Brief", "", "", "count"));
        }
    }
}
