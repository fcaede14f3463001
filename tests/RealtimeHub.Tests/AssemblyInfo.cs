using Xunit;

// The engine stand-in, the mod and the loopback ports are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
