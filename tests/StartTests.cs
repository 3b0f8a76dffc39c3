/*
 * Checks the state after start-up and the New Project command. A fresh project holds only a
 * structogram named main, which is active, and a changed project asks to be saved first: Cancel
 * keeps everything, and No discards it.
 */
using System.Linq;
using Struktograf2.Properties;
using Xunit;

namespace Struktograf2.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOpensNewProjectWithMainStructogram()
        {
            UI.Run(main =>
            {
                Assert.Single(main.getStructograms());
                Assert.Equal("main", UI.ActiveStructogram(main).Title);
                Assert.Same(main.getStructograms()[0], UI.ActiveStructogram(main));
            });
        }

        [Fact]
        public void NewProjectAsksToSaveAChangedProjectAndStartsWithMainAgain()
        {
            UI.Run(main =>
            {
                main.newStructogram("hilfe");
                // Marking the active structogram as modified makes New Project ask the save
                // question.
                UI.ActiveStructogram(main).Modified = true;

                UI.AnswerMessageBox(text => Assert.Equal(Resources.dlgSaveOnClose, text), "CancelClick");
                UI.Menu(main, Resources.menuNewProject);
                Assert.Equal(2, main.getStructograms().Count);

                UI.AnswerMessageBox(text => { }, "NoClick");
                UI.Menu(main, Resources.menuNewProject);
                Assert.Equal("main", main.getStructograms().Single().Title);
                Assert.Equal("main", UI.ActiveStructogram(main).Title);
                // After the reset, only main's window remains open.
                Assert.Single(main.MdiChildren);
            });
        }
    }
}
