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
			// The parser maps the lowercase "version" key onto the Version property.
			ApplicationVersion game = JSONHelper.Instance.parseVersion("{\"version\": \"1254.235.541\"}");
			Assert.AreEqual(game.Version, "1254.235.541");
		}
	}
}
