using Xunit;

// The engine stand-in, Messenger and the data layer hold static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
