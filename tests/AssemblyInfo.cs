using Xunit;

// The engine keeps its runtime context and service registrations per process, so test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
