/*
 * Stands in for a running Unity scene. The constructor builds four manager components, a window
 * header with four buttons and a drag area, and one project entry per name and date pair, with
 * each pair also stored on a local ProjectServer. Main treats each standard-input line as a
 * command, then prints the screen state and every entry's texts, selection and data.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds the scene, then runs the commands of standard input.
/// </summary>
public class Scene
{
    public WindowHeaderPanel header;
    public List<UserProjectPrefab> entries = new();
    /// <summary>
    /// Created during field initialisation, before the constructor body runs, so its address is
    /// ready when ProjectApi is set up.
    /// </summary>
    public ProjectServer server = new();

    public Scene(UserType userType, params string[] namesAndDates)
    {
        // Each Add uses a new active GameObject, so the stub runs Awake at once and sets singleton
        // instances before later lines read them.
        Add<MinimizeAndClosePanelController>();
        Add<UserManager>().currentUserType = userType;
        Add<ProjectApi>().serverAddress = server.address;
        Add<UserProfileUIManager>();
        var panel = new GameObject();
        // The panel stays inactive while its buttons and drag area are assigned, so its Awake, if
        // any, runs only at SetActive(true) and sees them.
        panel.SetActive(false);
        header = panel.AddComponent<WindowHeaderPanel>();
        header.minimizeButton = Add<Button>();
        header.closeButton = Add<Button>();
        header.fullscreenButton = Add<Button>();
        header.windowedScreenButton = Add<Button>();
        header.draggableArea = new GameObject();
        panel.SetActive(true);
        // Reads the arguments in pairs, and an odd trailing name is ignored, so three strings give
        // one entry.
        for (int i = 0; i + 1 < namesAndDates.Length; i += 2)
        {
            var project = new Project { projectName = namesAndDates[i], date = namesAndDates[i + 1] };
            // Keyed as name-date, so A and B give A-B; a repeated pair overwrites the stored
            // project but still adds another entry.
            server.projects[project.projectName + "-" + project.date] = project;
            var entry = Add<UserProjectPrefab>();
            entry.projectNameText = Add<TMP_Text>();
            entry.projectDateText = Add<TMP_Text>();
            entry.prefabImage = Add<Image>();
            entry.selectedColor = Color.white;
            entry.defaultColor = new(0.2f, 0.2f, 0.2f);
            entry.defaultTextColor = new(0.7f, 0.7f, 0.7f);
            entry.AssignProjectData(project);
            entries.Add(entry);
        }
    }

    private static T Add<T>() where T : MonoBehaviour, new() => new GameObject().AddComponent<T>();

    public static void Main(string[] args)
    {
        Application.quitting += () => Environment.Exit(0);
        // The first argument must name a UserType exactly, since this parse is case-sensitive.
        var scene = new Scene(Enum.Parse<UserType>(args[0]), args[1..]);
        var header = scene.header;
        for (string line; (line = Console.ReadLine()) != null;)
        {
            int index = Array.IndexOf(new[] { "minimize", "close", "fullscreen", "windowed" }, line);
            if (index >= 0)
                new[] { header.minimizeButton, header.closeButton, header.fullscreenButton, header.windowedScreenButton }[index].onClick.Invoke();
            if (line == "drag")
                header.draggableArea.GetComponent<EventTrigger>().OnPointerDown(new PointerEventData());
            // Numbers are 1-based, so "click 2" with two entries presses entries[1]; a bad or
            // out-of-range number is ignored.
            if (line.StartsWith("click ") && int.TryParse(line[6..], out int n) && n >= 1 && n <= scene.entries.Count)
                scene.entries[n - 1].OnPointerClick(new PointerEventData());
            // Printed after every line, even an empty or unknown one, so a blank line just reports
            // the current state.
            Console.WriteLine($"screen {Screen.width}x{Screen.height} {Screen.fullScreenMode}, {(header.fullscreenButton.gameObject.activeSelf ? "fullscreen" : "windowed")} button shown");
            foreach (var entry in scene.entries)
            {
                var data = entry.projectData == null ? "none" : entry.projectData.projectName + " " + entry.projectData.date;
                var selected = entry == UserProfileUIManager.instance.selectedPrefab ? "" : "not ";
                Console.WriteLine($"{scene.entries.IndexOf(entry) + 1} {entry.projectNameText.text} {entry.projectDateText.text}: {selected}selected, data {data}");
            }
        }
        // At end of input this raises quitting, and the handler set at the start exits with code
        // 0.
        Application.Quit();
    }
}
