/*
 * Starts the built program as a separate process through `Agent` and judges its start-up only by
 * the files in its folder and by its run value. Without the `SolmeRia.ini` marker the program ends
 * by itself and writes no settings, and `/reboot` writes that marker. With the marker in place, a
 * first start writes the default settings and a run value. Deleting the marker while the program
 * runs ends it and removes that value.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace SolleVex.Tests
{
    public class StartTests
    {
        [Fact]
        public void RebootWritesTheMarkerWithoutWhichTheProgramEndsAtOnce()
        {
            using (Agent agent = new Agent())
            {
                // `WaitForExit` returns true only if the process ended within 20 s, so this proves
                // it ends on its own.
                Assert.True(agent.Run().WaitForExit(20000));
                Assert.False(File.Exists(agent.PathOf("SolmeRia.conf")));
                Assert.True(agent.Run("/reboot").WaitForExit(20000));
                Assert.Equal("SolmeRia 0.1.0", File.ReadAllText(agent.PathOf("SolmeRia.ini")));
            }
        }

        [Fact]
        public void FirstStartWritesTheSettingsAndTheRunValue()
        {
            using (Agent agent = new Agent())
            {
                agent.Install(null);
                // Without this, a run value left over from an earlier start could satisfy the
                // check below.
                Agent.DeleteRunValues();
                agent.Run();
                // These are the same defaults `Createconfig` writes in `RulesTests`: port 14820,
                // path `/TDKWAgent` and `AutoRunApp` 1.
                Assert.True(Agent.Within(20, () => File.ReadAllText(agent.PathOf("SolmeRia.conf")) == "SolmeRia:0.1.0\r\nPort:14820\r\nPath:/TDKWAgent\r\nAutoRunApp:1"));
                // The run value is the executable's full path wrapped in double quotes.
                Assert.True(Agent.Within(20, () => Agent.RunValue() == "\"" + agent.PathOf("SolleVex.exe") + "\""));
            }
        }

        [Fact]
        public void DeletingTheMarkerEndsTheProgramAndItsRunValue()
        {
            using (Agent agent = new Agent())
            {
                agent.Install("1");
                Process program = agent.Run();
                Assert.True(Agent.Within(20, () => Agent.RunValue() == "\"" + agent.PathOf("SolleVex.exe") + "\""));
                // Past the start's 6 s, after which the About window hides.
                Thread.Sleep(6000);
                File.Delete(agent.PathOf("SolmeRia.ini"));
                Assert.True(program.WaitForExit(15000));
                // The run value goes away only after the process has ended, so this check comes
                // second.
                Assert.True(Agent.Within(10, () => Agent.RunValue() == null));
            }
        }
    }
}
