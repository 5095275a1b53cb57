// The game keeps its state in statics and the engine stand-in is one process-wide scene: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
