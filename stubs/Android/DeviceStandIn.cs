// Stand-in for the Android device: the device folder (files/, cache/, shared_prefs/, databases/,
// outbox/), its idiom, its network, its camera and gallery, and the main thread's message queue.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

namespace Android
{
    public static class DeviceStandIn
    {
        private static string _root;
        private static readonly BlockingCollection<(SendOrPostCallback, object)> Queue = new BlockingCollection<(SendOrPostCallback, object)>();

        /// <summary>The device folder: the LIFTRIGHT_DEVICE setting, default "device" under the working folder.</summary>
        public static string Root
        {
            get => _root ?? (Root = Environment.GetEnvironmentVariable("LIFTRIGHT_DEVICE") ?? "device");
            set
            {
                _root = Path.GetFullPath(value);
                foreach (var dir in new[] { "files", "cache", "shared_prefs", "databases", "outbox" })
                    Directory.CreateDirectory(Path.Combine(_root, dir));
                // Xamarin.Android puts LocalApplicationData under files/.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_root, "files"));
            }
        }

        public static bool Tablet { get; set; }

        /// <summary>Null: the machine's own network state; false: a device without network.</summary>
        public static bool? Online { get; set; }

        /// <summary>The image file the camera or the gallery returns next; null: the user cancels.</summary>
        public static string CameraImage { get; set; }
        public static string GalleryImage { get; set; }

        public static TextWriter Out { get; set; } = Console.Out;

        public static SynchronizationContext MainThread { get; } = new MainThreadContext();

        public static int MainThreadId { get; } = Environment.CurrentManagedThreadId;

        public static void Post(Action action) => MainThread.Post(_ => action(), null);

        /// <summary>
        /// Runs what is queued for the main thread until it has stayed empty for a moment in which
        /// the thread pool finished no work either.
        /// </summary>
        public static void Pump()
        {
            while (true)
            {
                var completed = ThreadPool.CompletedWorkItemCount;
                if (Queue.TryTake(out var item, 50))
                    item.Item1(item.Item2);
                else if (completed == ThreadPool.CompletedWorkItemCount && ThreadPool.PendingWorkItemCount == 0)
                    return;
            }
        }

        private class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Queue.Add((d, state));
            public override void Send(SendOrPostCallback d, object state) => d(state);
        }
    }
}
