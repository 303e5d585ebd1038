// The host tests change the working directory the host reads its plug-ins and settings from.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
