// Stand-in for the Oculus Platform SDK's leaderboards (a game server, so not rebuilt): the HOST declares the
// leaderboards the app has; each keeps its best score in memory. A write to an undeclared one is an error.
using System.Collections.Generic;

namespace Oculus.Platform
{
    public static class Leaderboards
    {
        static readonly Dictionary<string, long?> boards = new Dictionary<string, long?>();

        /// <summary>HOST: a leaderboard the app has.</summary>
        public static void Declare(string name) { boards[name] = null; }
        /// <summary>HOST: its best score, or null when none was written.</summary>
        public static long? Best(string name) { return boards.TryGetValue(name, out long? v) ? v : null; }
        internal static void Clear() { boards.Clear(); }

        public static Request<bool> WriteEntry(string leaderboardName, long score, byte[] extraData = null, bool forceUpdate = false)
        {
            if (!boards.TryGetValue(leaderboardName, out long? best))
                return new Request<bool>(new Message<bool>(false, new Models.Error("no leaderboard named " + leaderboardName)));
            bool changed = forceUpdate || best == null || score > best;
            if (changed) boards[leaderboardName] = score;
            return new Request<bool>(new Message<bool>(changed, null));
        }
    }

    public class Request<T>
    {
        readonly Message<T> result;
        internal Request(Message<T> result) { this.result = result; }
        /// <summary>The callback runs in the next frame, as the platform answers.</summary>
        public Request<T> OnComplete(Message<T>.Callback callback)
        {
            UnityEngine.EngineLoop.callbacks.Add(() => callback(result));
            return this;
        }
    }

    public class Message
    {
        readonly Models.Error error;
        internal Message(Models.Error error) { this.error = error; }
        public bool IsError { get { return error != null; } }
        public virtual Models.Error GetError() { return error; }
    }

    public class Message<T> : Message
    {
        public delegate void Callback(Message<T> message);
        internal Message(T data, Models.Error error) : base(error) { Data = data; }
        public T Data { get; }
    }
}

namespace Oculus.Platform.Models
{
    public class Error
    {
        public readonly string Message;
        internal Error(string message) { Message = message; }
    }
}
