/*
 * Runs the client end to end in one test. It copies the packaged streaming assets into a temporary
 * server root, adds one extra file, starts the server as a separate dotnet process and reads its
 * HTTP port from the server's own output. Pump is the only thing that moves the client forward: it
 * ticks the engine loop until a condition holds. Click and Type first wait for a named object to
 * be active. Each step is checked through visible UI, files on disk or lines the server printed,
 * and the finally block removes the scene roots, the TCP singleton and the server process.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util.Network;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Job 1-3 from the start: the package's files, the update the server adds to them, login, server list,
    /// create a character, enter the world, against the stand-in server (stubs/GameServer) run as its own process.</summary>
    public class StartPathTests
    {
        /// <summary>
        /// CallerFilePath fills in this source file's path at compile time, so two GetDirectoryName
        /// calls climb from tests/StartPathTests.cs to the repository root; callers must leave the
        /// argument unset.
        /// </summary>
        static string Repo([CallerFilePath] string file = "") => Path.GetDirectoryName(Path.GetDirectoryName(file));

        /// <summary>The built stand-in server: beside this test's output (artifacts layout) or in its own bin folder.</summary>
        static string ServerDll()
        {
            string bin = AppContext.BaseDirectory;
            string[] candidates =
            {
                Path.Combine(bin, "..", "..", "GameServer", "debug", "GameServer.dll"),
                Path.Combine(Repo(), "stubs", "GameServer", "bin", "Debug", "net10.0", "GameServer.dll"),
            };
            // Candidates are tried in order, so the artifacts-layout build wins when both exist;
            // if neither exists the assert fails and lists both paths.
            string dll = candidates.FirstOrDefault(File.Exists);
            Assert.True(dll != null, "build stubs/GameServer first: " + string.Join(", ", candidates));
            return dll;
        }

        /// <summary>
        /// The condition is checked before each tick, so one that already holds returns without
        /// ticking. Otherwise it ticks, sleeps 2 ms and throws a TimeoutException naming what once
        /// the limit (default 30 seconds) passes.
        /// </summary>
        static void Pump(Func<bool> done, string what, int seconds = 30)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.Elapsed.TotalSeconds > seconds) throw new TimeoutException("not reached: " + what);
                EngineLoop.Tick();
                Thread.Sleep(2);
            }
        }

        /// <summary>
        /// Returns null both for a missing object and for one that exists but is inactive, so a
        /// wait on it also covers panels that load hidden.
        /// </summary>
        static GameObject Shown(string path) { GameObject go = GameObject.Find(path); return go != null && go.activeInHierarchy ? go : null; }

        static void Click(string path)
        {
            Pump(() => Shown(path) != null, path);
            Assert.True(SimulatedPointer.Click(GameObject.Find(path)), "click " + path);
        }

        static void Type(string path, string text)
        {
            Pump(() => Shown(path) != null, path);
            InputField field = GameObject.Find(path).GetComponent<InputField>();
            field.text = text;
            // Assigning text does not raise onEndEdit, so invoking it lets listeners that read the
            // finished value run, as when a user leaves the field.
            field.onEndEdit.Invoke(text);
        }

        [Fact]
        public void NewPlayerLogsInCreatesACharacterAndEntersTheWorld()
        {
            // A fresh GUID folder keeps runs apart: client, persistent data and server root all
            // live under it.
            string work = Path.Combine(Path.GetTempPath(), "start-path-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            Environment.SetEnvironmentVariable("UNITY_STUB_PERSISTENT", Path.Combine(work, "persistent"));
            Environment.SetEnvironmentVariable("UNITY_STUB_ROOT", Repo());

            // The server's resources are the package's and one file more: the update.
            string serverRoot = Path.Combine(work, "server");
            string package = Path.Combine(Repo(), "Assets", "StreamingAssets"), served = Path.Combine(serverRoot, "Assets", "StreamingAssets");
            foreach (string f in Directory.GetFiles(package, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(served, Path.GetRelativePath(package, f));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            // This file exists only on the server side, so finding it later under the client's
            // data path proves that a download happened.
            File.WriteAllText(Path.Combine(served, "config", "update.txt"), "an update");

            var serverLog = new ConcurrentQueue<string>();
            var server = Process.Start(new ProcessStartInfo("dotnet", $"\"{ServerDll()}\" --root \"{serverRoot}\" --http 0 --tcp 0")
            {
                RedirectStandardOutput = true, RedirectStandardInput = true, UseShellExecute = false, WorkingDirectory = work,
            });
            // Output arrives on another thread, hence the concurrent queue; null Data marks the
            // end of the stream and is skipped.
            server.OutputDataReceived += (s, e) => { if (e.Data != null) serverLog.Enqueue(e.Data); };
            server.BeginOutputReadLine();
            string old = Directory.GetCurrentDirectory();
            try
            {
                Pump(() => serverLog.Any(l => l.Contains(" ready ")), "server ready", 20);
                string port = Regex.Match(serverLog.First(l => l.Contains(" ready ")), @"http=127\.0\.0\.1:(\d+)").Groups[1].Value;
                Run.Prepare(port, Path.Combine(work, "client"));

                // Update check: the package is extracted, the update panel offers the server's new file.
                Click("UpdateCanvas/ui_update_panel/tips/OK");
                Pump(() => File.Exists(UpdateAssets.DataPath + "config/update.txt"), "update downloaded");
                Assert.True(File.Exists(UpdateAssets.DataPath + "config/GlobalDef.bytes"));
                // GlobalDef.bytes ships in the package, so it must come from extraction; no server
                // line may name it.
                Assert.DoesNotContain(serverLog, l => l.Contains("GlobalDef.bytes"));

                // The register form refuses an empty account itself: nothing reaches the server.
                const string L = "UIRootCanvas/Default/ui_login_panel/MainPanel/";
                // Clicking before the connection is up and the loading panel is gone would act on
                // a form that is not yet usable.
                Pump(() => SingleInstance<TCPConnection>.Instance.CheckNetwork() && !UIManager.Instance.IsShowPanel("ui_loading_panel"), "connected");
                Click(L + "LoginPanel/m_button_regist");
                Type(L + "RegistPanel/accountPhoneInput", "");
                Click(L + "RegistPanel/m_button_regist_login");
                Pump(() => GameObject.Find("UIRootCanvas/Default/ui_poptips").GetComponentsInChildren<Text>(true).Any(t => t.text == "Enter a phone number."), "empty-account tip");
                // After the empty submit, no server line may carry this marker.
                Assert.DoesNotContain(serverLog, l => l.Contains(" -> 301007 "));
                Click(L + "m_button_back_login/back");

                // Login with a typed account, the server list, the server.
                Type(L + "LoginPanel/m_editor_account", "tester");
                Type(L + "LoginPanel/m_editor_password", "secret1");
                Click(L + "LoginPanel/m_button_login");
                Click("UIRootCanvas/Default/ui_announce_panel/buttonClose");
                Click("UIRootCanvas/Default/ui_login_panel/SelectPanel/btnSelectServer");
                Click("UIRootCanvas/Default/ui_server_select_panel/m_scroll_recommend_servers/Content/Item");
                Click("UIRootCanvas/Default/ui_login_panel/SelectPanel/btnStart");

                // A character with a typed name, then the world.
                Type("UIRootCanvas/Default/ui_create_character_panel/m_nameField", "Hero");
                Click("UIRootCanvas/Default/ui_create_character_panel/m_createButton");
                Pump(() => UIManager.Instance.IsShowPanel("ui_main_panel"), "main panel");
                // The null-conditional chain keeps polling while the object, component or info is
                // still missing, instead of throwing.
                Pump(() => GameObject.Find("MainCharacterBase")?.GetComponent<MainCharacterBase>()?.mInfo?.Name == "Hero", "main character");
                Pump(() => GameObject.Find("MainCharacterBase").GetComponentInChildren<HUDMainCharacter>() != null, "the HUD over the character");
                Assert.Contains(serverLog, l => l.Contains("created player") && l.EndsWith(" Hero"));
            }
            finally
            {
                foreach (string n in new[] { "Launch", "UIRootCanvas", "UpdateCanvas", "EventSystem", "Reporter" })
                    if (GameObject.Find(n) is GameObject go) UnityEngine.Object.Destroy(go);
                // The tick lets the destroy calls above take effect before the connection
                // singleton is torn down.
                EngineLoop.Tick();
                new SingleInstance<TCPConnection>().Destroy();
                // Restores the directory saved before the client was prepared, then kills the
                // server and waits up to five seconds for it to exit.
                Directory.SetCurrentDirectory(old);
                server.Kill();
                server.WaitForExit(5000);
            }
        }
    }
}
