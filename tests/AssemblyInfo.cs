using Xunit;

// The parts keep machine-wide state in statics (HW, Log.Sinks): the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
