using Xunit;

// The tests share the stand-in instrument (an environment variable), the instruments root and the
// message box answer, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
