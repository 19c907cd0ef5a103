using Xunit;

// The stand-in engine holds one world: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
