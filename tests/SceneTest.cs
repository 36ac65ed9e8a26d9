using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the start's scene and commands over a data folder of its own.
public abstract class SceneTest : IDisposable
{
	protected string dataPath = Directory.CreateTempSubdirectory().FullName;
	private StringWriter output = new StringWriter();

	protected SceneTest()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
		Console.SetOut(output);
		if (Program.player == null)
		{
			Program.BuildScene();
		}
	}

	protected string Run(string command)
	{
		output.GetStringBuilder().Clear();
		Program.Run(command);
		return output.ToString();
	}

	public void Dispose()
	{
		Directory.Delete(dataPath, true);
	}
}
