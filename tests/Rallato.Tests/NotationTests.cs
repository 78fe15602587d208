/*
 * Chart notation strokes kept through ChartNotationRecord and the native RallatoUtils stand-in
 * (bin/libRallatoUtils.so), in the database that db/start runs.
 */
using System;
using System.Text;
using Rallato.PORep.Notation;
using Xunit;

namespace Rallato.Tests
{
	public class NotationTests
	{
		[Fact]
		public void StrokesAreSavedReplacedAndReadBackPerPatient()
		{
			int patientId = new Random().Next(1000000, 2000000000);
			ChartNotationRecord record = new ChartNotationRecord();
			record.PatientId = patientId;
			record.NotationStrokes = Encoding.ASCII.GetBytes("10,20,30,40\n");
			Assert.True(record.Save());
			record.NotationStrokes = Encoding.ASCII.GetBytes("1,2,3,4,5,6\n7,8\n");
			Assert.True(record.Save());

			ChartNotationRecord loaded = new ChartNotationRecord(patientId);
			Assert.Equal("1,2,3,4,5,6\n7,8\n", Encoding.ASCII.GetString(loaded.NotationStrokes));
			Assert.False(new ChartNotationRecord().Load(patientId + 1));
		}
	}
}
