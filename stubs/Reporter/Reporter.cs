// Stand-in for the in-game log viewer component "Reporter" (a third-party asset, not served by a registry):
// while one exists it keeps the log lines, and doShow prints them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    /// <summary>The live viewer, or null when the scene has none.</summary>
    public static Reporter Instance { get; private set; }

    readonly List<string> logs = new List<string>();
    public bool show;

    void Awake()
    {
        Instance = this;
        Application.logMessageReceived += OnLog;
    }

    void OnDestroy()
    {
        Application.logMessageReceived -= OnLog;
        if (Instance == this) Instance = null;
    }

    void OnLog(string condition, string stackTrace, LogType type)
    {
        logs.Add(type + ": " + condition);
    }

    public void doShow()
    {
        show = true;
        foreach (var line in logs) Console.WriteLine(line);
    }
}
