/*
 * The first two tests click project entries in process and check selection, colours and fetched
 * data for a registered user and for a guest. The third test starts the example as a separate
 * dotnet process, feeds header commands through standard input, and compares the exact output and
 * the exit code. Each new Scene overwrites the static singleton instances that the assertions
 * read.
 */
using System.Diagnostics;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class SceneTests
{
    [Fact]
    public void RegisteredClicksSelectThenDeselectAndFetchAgain()
    {
        var scene = new Scene(UserType.Registered, "Castle", "2026-12-01");
        var entry = scene.entries[0];
        var click = new PointerEventData();
        entry.OnPointerClick(click);
        Assert.Same(entry, UserProfileUIManager.instance.selectedPrefab);
        Assert.Equal(Color.white, entry.prefabImage.color);
        entry.OnPointerClick(click);
        Assert.Null(UserProfileUIManager.instance.selectedPrefab);
        Assert.Null(entry.projectData);
        entry.OnPointerClick(click);
        Assert.Equal("Castle", entry.projectData.projectName);
        entry.OnPointerClick(click);
        // With the server emptied, the next fetch gets a 404, which is swallowed, so no data is
        // set and the assertion expects null.
        scene.server.projects.Clear();
        entry.OnPointerClick(click);
        Assert.Null(entry.projectData);
    }

    [Fact]
    public void GuestKeepsDataAndSecondSelectionDeselectsFirst()
    {
        var scene = new Scene(UserType.Guest, "Castle", "2026-12-01", "Dark Forest", "2026-12-02");
        var first = scene.entries[0];
        var data = first.projectData;
        var click = new PointerEventData();
        first.OnPointerClick(click);
        scene.entries[1].OnPointerClick(click);
        Assert.Same(scene.entries[1], UserProfileUIManager.instance.selectedPrefab);
        Assert.Equal(first.defaultColor, first.prefabImage.color);
        Assert.Same(data, first.projectData);
    }

    [Fact]
    public void HeaderButtonsAndDragReachTheWindow()
    {
        using var example = Process.Start(new ProcessStartInfo("dotnet", typeof(Scene).Assembly.Location + " Guest") { RedirectStandardInput = true, RedirectStandardOutput = true });
        // The leading blank line yields the first status, and no status follows close because the
        // process exits there, so the last blank line never prints.
        example.StandardInput.Write("\nwindowed\nminimize\ndrag\nfullscreen\nclose\n\n");
        example.StandardInput.Close();
        var fullscreen = "screen 1920x1080 ExclusiveFullScreen, windowed button shown\n";
        var windowed = "screen 1280x720 Windowed, fullscreen button shown\n";
        Assert.Equal(fullscreen + "user32: style 100F0000\nuser32: frame redrawn\n" + windowed + "user32: minimized\n" + windowed
            + "user32: moving window\n" + windowed + fullscreen, example.StandardOutput.ReadToEnd());
        // Reading all output before waiting keeps a full output pipe from blocking the child
        // process.
        example.WaitForExit();
        Assert.Equal(0, example.ExitCode);
    }
}
