// Stand-in of the Unity engine, which is not rebuilt: only the members that the project calls.
using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {

    public static class Debug {

        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    public class TextAsset {
        public string text;
    }

    public static class Resources {

        // Reads Resources/<path>.txt beside the running program; null where there is none.
        public static T Load<T>(string path) where T : TextAsset, new() {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (!File.Exists(file)) {
                return null;
            }
            return new T { text = File.ReadAllText(file) };
        }
    }

    public static class Random {

        public static int Range(int min, int max) {
            return System.Random.Shared.Next(min, max);
        }
    }

    public static class Application {

        public static string persistentDataPath {
            get {
                string path = Path.Combine(Path.GetTempPath(), "UnityPersistentData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // No renderer runs: the capture is a blank 1x1 PNG.
        public static void CaptureScreenshot(string fileName) {
            File.WriteAllBytes(Path.Combine(persistentDataPath, fileName), Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg=="));
        }
    }

    public class MonoBehaviour {

        // Runs the routine to its end.
        public void StartCoroutine(IEnumerator routine) {
            while (routine.MoveNext()) {
            }
        }
    }

    public class GameObject {
        public string name;

        public GameObject(string name) {
            this.name = name;
        }

        // Makes the component and calls its Awake and Start, as the engine does for a scene's objects.
        public T AddComponent<T>() where T : MonoBehaviour, new() {
            T component = new T();
            foreach (string message in new[] { "Awake", "Start" }) {
                typeof(T).GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            }
            return component;
        }
    }

    // A real HTTP GET, done when it is made; error is set where it fails.
    public class WWW {
        public string text;
        public string error;

        public WWW(string url) {
            try {
                using (HttpClient client = new HttpClient()) {
                    HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
                    text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode) {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            } catch (Exception e) {
                error = e.Message;
            }
        }
    }
}
