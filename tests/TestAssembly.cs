// The program keeps its settings, registries and devices in process-wide singletons, so the tests
// run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
