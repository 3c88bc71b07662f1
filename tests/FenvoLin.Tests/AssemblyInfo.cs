using Xunit;

// The tests share one AutoCAD stand-in session, the process environment and the window thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
