/*
 * A TraceListener that adds itself to Trace.Listeners when constructed and removes itself on
 * Dispose. Every line traced in between, such as those from Logger, is collected in Lines. Write
 * and Has lock Lines because lines may come from other threads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace CALRIRIX.Messaging.Tests
{
    /// <summary>Collects the log lines written to Trace while it is in use.</summary>
    internal sealed class LogCapture : TraceListener
    {
        public readonly List<string> Lines = new List<string>();

        public LogCapture() { Trace.Listeners.Add(this); }

        public override void Write(string message) { lock (Lines) Lines.Add(message); }

        /// <summary>
        /// WriteLine keeps no line ending, so each entry in Lines is one message as it was written.
        /// </summary>
        public override void WriteLine(string message) { Write(message); }

        public bool Has(string text) { lock (Lines) return Lines.Exists(l => l.Contains(text)); }

        protected override void Dispose(bool disposing) { Trace.Listeners.Remove(this); base.Dispose(disposing); }
    }
}
