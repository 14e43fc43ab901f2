// Windows Forms under Mono is not safe to drive from several test threads at once: run the tests one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
