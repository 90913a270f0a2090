using Xunit;

// The app keeps static state (database, credentials, the device), so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]
