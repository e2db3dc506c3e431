/*
 * Tests that JSONHelper.parseVersion reads the version field and that isNewer compares versions by
 * number.
 */
using System;

using NUnit.Framework;
using ElriVel.model;
using ElriVel.utils;

namespace ElriVel.test
{
	[TestFixture]
	public class TestJSONHelper
	{
		[Test]
		public void TestMethod()
		{
			ApplicationVersion game = JSONHelper.Instance.parseVersion("{\"version\": \"1254.235.541\"}");
			Assert.AreEqual(game.Version, "1254.235.541");
		}
		
		[Test]
		public void TestIsNewer()
		{
			// As checkUpdates reads the update server's answer against the program's version.
			ApplicationVersion available = JSONHelper.Instance.parseVersion("{\"version\": \"1.10.0\"}");
			// Numbered parts compare as numbers, so 10 beats 9 even though "1.10.0" sorts before
			// "1.9.0" as text.
			Assert.IsTrue(available.isNewer("1.9.0"));
			Assert.IsFalse(available.isNewer("1.10.0"));
			Assert.IsFalse(available.isNewer("1.10.1"));
			// An empty object leaves Version null, TryParse fails, and the result is false.
			Assert.IsFalse(JSONHelper.Instance.parseVersion("{}").isNewer("1.0.0"));
		}
	}
}
