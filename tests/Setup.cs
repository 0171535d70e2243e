// Shared test setup: the host's state is global, so tests run one at a time, each on a fresh host and data folder.
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected readonly string dataPath;

	protected GameTest()
	{
		dataPath = Path.Combine(Path.GetTempPath(), "program-tests", System.Guid.NewGuid().ToString("N"));
		Host.Reset(dataPath);
	}
}
