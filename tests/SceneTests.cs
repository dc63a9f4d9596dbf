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
        entry.OnPointerClick(new PointerEventData());
        Assert.Same(entry, UserProfileUIManager.instance.selectedPrefab);
        Assert.Equal(Color.white, entry.prefabImage.color);
        Assert.Equal(Color.white, entry.projectNameText.color);
        entry.OnPointerClick(new PointerEventData());
        Assert.Null(UserProfileUIManager.instance.selectedPrefab);
        Assert.Null(entry.projectData);
        entry.OnPointerClick(new PointerEventData());
        Assert.Equal("Castle", entry.projectData.projectName);
        entry.OnPointerClick(new PointerEventData());
        scene.server.projects.Clear();
        entry.OnPointerClick(new PointerEventData());
        Assert.Null(entry.projectData);
    }

    [Fact]
    public void GuestKeepsDataAndSecondSelectionDeselectsFirst()
    {
        var scene = new Scene(UserType.Guest, "Castle", "2026-12-01", "Dark Forest", "2026-12-02");
        var first = scene.entries[0];
        var data = first.projectData;
        first.OnPointerClick(new PointerEventData());
        scene.entries[1].OnPointerClick(new PointerEventData());
        Assert.Same(scene.entries[1], UserProfileUIManager.instance.selectedPrefab);
        Assert.Equal(first.defaultColor, first.prefabImage.color);
        Assert.Same(data, first.projectData);
    }
}
