using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit.Abstractions;
using Xunit.Sdk;

// The tests share the stand-in tester's port and GlobalVariableService's static state: run them one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.TestFramework("BranoRex.Tests.UiThreadTestFramework", "BranoRex.Tests")]

namespace BranoRex.Tests
{
    /// <summary>
    /// Runs every test on one thread with a message loop, as the program runs on its one UI thread.
    /// Mono's WindowsFormsSynchronizationContext posts (a BackgroundWorker's RunWorkerCompleted) to
    /// the thread that made the first control, and a form's messages reach only the thread that
    /// made it: on xunit's pool threads a later test waited for them in vain. Without DISPLAY
    /// (no forms) the tests run as xunit runs them.
    /// </summary>
    public class UiThreadTestFramework : XunitTestFramework
    {
        public UiThreadTestFramework(IMessageSink messageSink) : base(messageSink) { }

        protected override ITestFrameworkExecutor CreateExecutor(AssemblyName assemblyName) =>
            new Executor(assemblyName, SourceInformationProvider, DiagnosticMessageSink);

        private class Executor : XunitTestFrameworkExecutor
        {
            public Executor(AssemblyName assemblyName, ISourceInformationProvider sourceInformationProvider, IMessageSink diagnosticMessageSink)
                : base(assemblyName, sourceInformationProvider, diagnosticMessageSink) { }

            protected override void RunTestCases(IEnumerable<IXunitTestCase> testCases, IMessageSink executionMessageSink, ITestFrameworkExecutionOptions executionOptions)
            {
                if (Environment.GetEnvironmentVariable("DISPLAY") == null)
                {
                    base.RunTestCases(testCases, executionMessageSink, executionOptions);
                    return;
                }
                Thread ui = new Thread(() =>
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    // An exception in a control's event fails the test that pumped it instead of opening Mono's exception dialog.
                    Application.ThreadException += (_, e) => ExceptionDispatchInfo.Capture(e.Exception).Throw();
                    using (System.Windows.Forms.Timer watcher = MessageBoxWatcher())
                    using (XunitTestAssemblyRunner runner = new XunitTestAssemblyRunner(TestAssembly, testCases, DiagnosticMessageSink, executionMessageSink, executionOptions))
                    {
                        runner.RunAsync().ContinueWith(_ => Application.ExitThread(), System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                        Application.Run();
                    }
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
            }
        }

        /// <summary>
        /// Closes a message box that nobody answered within 10 seconds (a test that failed before it
        /// answered, or one it did not expect), so that the run goes on; its text goes to stderr.
        /// </summary>
        private static System.Windows.Forms.Timer MessageBoxWatcher()
        {
            Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 1000 };
            timer.Tick += (_, _) =>
            {
                List<Form> boxes = Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList();
                foreach (Form box in seen.Keys.Except(boxes).ToList())
                    seen.Remove(box);
                foreach (Form box in boxes)
                {
                    if (!seen.ContainsKey(box))
                        seen[box] = DateTime.Now;
                    else if (DateTime.Now - seen[box] > TimeSpan.FromSeconds(10))
                    {
                        // Mono's message box keeps its text in a field.
                        Console.Error.WriteLine("Closed a message box left open: " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box));
                        box.DialogResult = DialogResult.Cancel;
                        seen.Remove(box);
                    }
                }
            };
            timer.Start();
            return timer;
        }
    }
}
