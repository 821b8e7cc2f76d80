using Xunit;

// The Unity stand-in is one process-wide engine, as Unity is: tests take turns with it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
