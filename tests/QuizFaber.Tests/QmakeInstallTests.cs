using System;
using System.Diagnostics;
using System.Linq;
using QmakeInstall;
using Xunit;

namespace QuizFaber.Tests
{
    public class QmakeInstallTests
    {
        [Fact]
        public void ActionsBeforeInstall_AnswersOk_WhenQuizFaberIsNotRunning()
        {
            // With a QuizFaber process running the code shows a Retry/Cancel
            // message box, which waits for a person: that path is tried by hand.
            bool quizFaberRuns = Process.GetProcesses()
                .Any(p => string.Equals(p.ProcessName, "QuizFaber", StringComparison.OrdinalIgnoreCase));
            // If QuizFaber is running, the code waits on a message box. The test refuses to run
            // then rather than block.
            Assert.False(quizFaberRuns, "a process named QuizFaber runs on this machine");

            Assert.Equal("OK", QmakeInstallMain.ActionsBeforeInstall("english"));
        }
    }
}
