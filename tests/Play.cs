using Xunit;

// Engine state and the scripts' statics are global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
