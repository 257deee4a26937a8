/*
 * Each case writes its data to a temp file, feeds the input to Program.Main as console lines until
 * they run out, and then checks only the end of the output and that no exception was printed.
 */
using System;
using System.Globalization;
using System.IO;
using Xunit;

/// <summary>
/// Runs the start on input lines ('|' between them, {0} the data file) and checks how the screen ends, with no error.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Default data file. The expected screens show particles at pairs taken from these lines.
    /// </summary>
    const string Data = "0.5\n1,2\t3.0,4\n5,6\t7,8\n9,9\t9,1\n";
    /// <summary>
    /// Every '|' ends a line, so each extra '|' in a case adds one empty line, which is one more
    /// frame with no input.
    /// </summary>
    const string Simulate = "type {0}|click simulateBtn|";
    /// <summary>
    /// Expected screens often begin mid-line, since only the end of the output is compared.
    /// </summary>
    const string Scale = " scale (1, 1, 1)\n";
    const string Camera = " camera (0, 0, -10) size 5\n";

    [Theory]
    [InlineData("jobs 1 and 3 simulate", Simulate, "(1, 2, 0)" + Scale + "particle (3, 4, 0)" + Scale + "timer 0,02s icon pause" + Camera)]
    [InlineData("job 2 load", "|click loadBtn|{0}", "Load simulation data\npath: {0}\n")]
    [InlineData("job 4 play past the end", Simulate + "|||||", "(9, 1, 0)" + Scale + "timer 0,05s icon pause" + Camera)]
    [InlineData("job 5 pause", Simulate + "|key space|click playpauseBtn", "timer 0,03s icon pause" + Camera)]
    [InlineData("job 6 step", Simulate + "|key space|click nextFrameBtn|key n|click prevFrameBtn|key b", "(7, 8, 0)" + Scale + "timer 0,02s icon play" + Camera)]
    [InlineData("job 7 reload", Simulate + "|||click reloadBtn|", "(3, 4, 0)" + Scale + "timer 0,02s icon pause" + Camera)]
    [InlineData("job 7 back", Simulate + "|click backBtn", "scene: Menu\npath: \n")]
    [InlineData("job 8 camera", Simulate + "axis Horizontal 2|axis Vertical -1|axis Mouse ScrollWheel 1,5|key r", "(2, -1, -10) size 6,5\ntimer 0,03s icon pause" + Camera, "1\n\n\n")]
    [InlineData("short last field", Simulate, "particle (3, 4, 0) scale (2, 2, 1)\ntimer 0,02s icon pause" + Camera, "1\n1.0,2.0\t3.0,4.0\t\r\n")]
    [InlineData("short line", Simulate + "|", "particle (0, 0, 0) scale (2, 2, 1)\ntimer 0,03s icon pause" + Camera, "1\n1.0,2.0\n\r\n3.0,4.0\n")]
    [InlineData("previous stops at 0", Simulate + "|key space|key b|key b", "(3, 4, 0)" + Scale + "timer 0,00s icon play" + Camera)]
    [InlineData("dialog cancels", "type x|click loadBtn|{0}.none", "Load simulation data\npath: x\n")]
    public void Runs(string name, string input, string screen, string data = Data)
    {
        // A comma culture makes numbers print as "0,02s" or "6,5" and lets Program parse axis
        // values such as "1,5".
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        // Each case's name gives it its own file, and the path also appears in the expected "path:
        // {0}" screens.
        string path = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllText(path, data);
        // Format puts the path in for {0}, and the added '|' ends the last line. In the cancel
        // case, "{0}.none" names no file, so the dialog cancels and the typed path stays.
        Console.SetIn(new StringReader(string.Format(input + "|", path).Replace('|', '\n')));
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Main();
        File.Delete(path);
        // Program.Run prints caught errors under their type name, which contains "Exception".
        Assert.DoesNotContain("Exception", output.ToString());
        Assert.EndsWith(string.Format(screen, path), output.ToString());
    }
}
