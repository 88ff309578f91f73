using Xunit;

// The app's IoC container and Forms' Application.Current are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
