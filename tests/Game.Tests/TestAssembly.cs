using Xunit;

// The engine stand-in keeps one frame loop, one set of folders and one asset store for the process, as a
// player does: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
