/*
 * Tests that start the plug-in through PluginHost over a fresh temporary commands folder, click
 * its commands by id and compare what they posted to the messages panel. Each test writes the
 * scripts and version file it needs into that folder, before or after starting the host. The
 * Python cases run scripts through the machine's python3, so it must be installed.
 */
using System;
using System.IO;
using System.Linq;
using VisualComponents;
using VisualComponents.UX.Shared;
using Xunit;

// Caliburn's IoC is static: one plug-in host at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so each test gets its own folder and writer, and
/// Dispose removes the folder afterwards.
/// </summary>
public class PluginTests : IDisposable
{
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;
    private readonly StringWriter output = new StringWriter();

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    private void Write(string name, string text)
    {
        File.WriteAllText(Path.Combine(folder, name), text);
    }

    private PluginHost Start()
    {
        return new PluginHost(typeof(SylevikLogoControl).Assembly, folder, output);
    }

    // Clicks the command and returns the messages it posted.
    private string[] Click(PluginHost host, string id)
    {
        // Without this, a click would also return the lines of earlier clicks.
        output.GetStringBuilder().Clear();
        host.Registry.FindItem(id).Execute();
        // Each message is written with WriteLine, so posting "a" then "b" gives ["a", "b"];
        // RemoveEmptyEntries drops the trailing empty piece along with any blank line.
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void RibbonTab_RegistersItsSitesAndPlacesTheCommandsInOrder()
    {
        var host = Start();

        Assert.Equal("IUNGORP", Assert.Single(host.Tabs).Header);
        var sites = host.Configuration.Sites;
        // The tab's own site must be registered first, and every later site is a group.
        Assert.Equal(UXSiteType.RibbonTab, sites[0].UXSiteType);
        Assert.All(sites.Skip(1), site => Assert.Equal(UXSiteType.RibbonGroup, site.UXSiteType));
        // EntriesAt gives an empty list for a path where nothing was placed, so the tab's line
        // ends in ": ". Group lines list entry ids in placement order.
        Assert.Equal(new[]
        {
            "SylevikARCRibbonTab: ",
            "SylevikARCRibbonTab/SylevikLogoRibbonGroup: SylevikLogoControl",
            "SylevikARCRibbonTab/VcRibbonManipulation: SetAreaSelectModeCommand, Move, Jog",
            "SylevikARCRibbonTab/VcRibbonTools: Measure, SnapPrimitiveCommand, AlignPrimitiveCommand",
            "SylevikARCRibbonTab/VcRibbonImport: ImportCADFiles",
            "SylevikARCRibbonTab/VcRibbonHierarchy: Attach, Detach",
            "SylevikARCRibbonTab/VcRibbonJointLimits: ToggleJointSpeedLimitTest, ToggleJointAccelerationLimitTest, "
                + "ToggleJointSingularityTest, ToggleColorHighlightOnLimitExceedCommand, ToggleStopOnLimitExceedCommand, "
                + "ToggleMessagePanelOutputOnLimitExceedCommand",
            "SylevikARCRibbonTab/VcRibbonCollisionDetection: CollisionDetectionState, CollisionDetectionStopOn, CollisionSettings",
            "SylevikARCRibbonTab/VcRibbonLockPositions: ToggleLockPositionsOff, ToggleLockPositionsOn",
            "SylevikARCRibbonTab/VcRibbonWindow: RestoreLayout, TeachScreenToggleItem",
        }, sites.Select(site => site.UXSiteIdPath + ": " + string.Join(", ", host.Registry.EntriesAt(site.UXSiteIdPath))));
    }

    [Fact]
    public void LogoButton_PostsTheFirstLineOfTheVersionFile()
    {
        Write("SeamPath.py", "");
        // Only the first line, 2.4.1, is expected; "build 7" must not be posted.
        Write("SylevikRoboticsVersion.txt", "2.4.1\nbuild 7\n");

        Assert.Equal(new[] { "Your IungoRP version is 2.4.1" }, Click(Start(), "SylevikLogoControl"));
    }

    [Fact]
    public void LogoButton_ReportsAMissingFileOrScript_AndSaysNothingForAnEmptyFile()
    {
        // The host starts before SeamPath.py exists, yet the next click finds it, so the logo
        // button looks for its script at click time.
        var host = Start();
        Write("SeamPath.py", "");
        Assert.Equal(new[] { "IungoRP version info file could not be found." }, Click(host, "SylevikLogoControl"));

        Write("SylevikRoboticsVersion.txt", "");
        // This passes if the click posts nothing or only blank lines, since Click drops empty
        // entries.
        Assert.Empty(Click(host, "SylevikLogoControl"));

        File.Delete(Path.Combine(folder, "SeamPath.py"));
        Assert.Equal(new[] { "Error: Python command is missing." }, Click(host, "SylevikLogoControl"));
    }

    [Fact]
    public void PythonActions_RunTheirScriptOrReportItMissing()
    {
        // reCompile.py is never written here, so ActionRecompile reports it missing while the
        // other two run.
        Write("SylevikLicGUI.py", "print('licence window opened')\n");
        Write("ScriptToBytes.py", "print('converted')\nprint('done')\n");
        var host = Start();

        Assert.Equal(new[] { "licence window opened" }, Click(host, "ActionLicenseGUI"));
        Assert.Equal(new[] { "Error: Python command is missing" }, Click(host, "ActionRecompile"));
        Assert.Equal(new[] { "converted", "done" }, Click(host, "ActionScriptToBytes"));
    }

    [Fact]
    public void PythonAction_RecompilesTheScriptBeforeEachClick()
    {
        // The host starts with no reCompile.py, and each click uses the script's current text:
        // "first", then "second", then the missing-command message once the file is deleted.
        var host = Start();
        Write("reCompile.py", "print('first')\n");
        Assert.Equal(new[] { "first" }, Click(host, "ActionRecompile"));

        Write("reCompile.py", "print('second')\n");
        Assert.Equal(new[] { "second" }, Click(host, "ActionRecompile"));

        File.Delete(Path.Combine(folder, "reCompile.py"));
        Assert.Equal(new[] { "Error: Python command is missing" }, Click(host, "ActionRecompile"));
    }
}
