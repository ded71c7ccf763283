// The tests share the stand-in tester's port and GlobalVariableService's static state: run them one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
