using System;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class TableTests
{
	readonly ITestOutputHelper output;
	public TableTests(ITestOutputHelper output) { this.output = output; }

	[Fact]
	public void Explore()
	{
		TestSupport.Start("SplashScene");
		Engine.Send("Main_Scene_Manager", "PlayGame", null);
		Engine.Run(1);
		output.WriteLine(TestSupport.SceneName);
		TestSupport.Click("GuestLoginButton");
		bool ok = Engine.RunUntil(() => TestSupport.SceneName == "choose_scene", 10);
		output.WriteLine("lobby " + ok + " " + TestSupport.SceneName);
		Engine.Run(2);
		TestSupport.Click("TeenPattiButton");
		ok = Engine.RunUntil(() => TestSupport.SceneName == "TeenPattiGamePlay", 10);
		output.WriteLine("table " + ok);
		Engine.Run(12);
		output.WriteLine(Engine.Describe());
		output.WriteLine(string.Join("\n", Engine.Log.TakeLast(80)));
	}
}
