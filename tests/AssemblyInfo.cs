using Xunit;

// The tests share the program's static state (part list, data folder, registry, simulated devices).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
