using Xunit;

// The programs keep their settings in process-wide statics (GlobalHelper._Global) and one registry, so the
// test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
