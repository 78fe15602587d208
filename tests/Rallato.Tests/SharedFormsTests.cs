/*
 * The common dialogs' logic over the sample rows: Anna (S0001) and Ben (S0002) Sample,
 * Carl (O0001) and Dora (O0002) Other.
 */
using System.Collections;
using Rallato.PORep.Misc.SelectPatient;
using Rallato.Shared.Forms;
using Xunit;

namespace Rallato.Tests
{
	public class SharedFormsTests
	{
		[Fact]
		public void SelectPatientSearchFindsByNameAndChartNumber()
		{
			Assert.Equal(new int[] { 1, 2 }, Ids(SelectPatientForm.Search("Sample", "", "")));
			Assert.Equal(new int[] { 1 }, Ids(SelectPatientForm.Search("sam*", "an", "")));
			Assert.Equal(new int[] { 3 }, Ids(SelectPatientForm.Search("", "", "O0001")));
			Assert.Equal(new int[] { 4 }, Ids(SelectPatientForm.Search("Other, Dora")));
			Assert.Empty(SelectPatientForm.Search("Nobody", "", ""));
		}

		private static int[] Ids(IList records)
		{
			ArrayList ids = new ArrayList();
			foreach (SelectPatientRecord rec in records)
				ids.Add(rec.Patientid);
			ids.Sort();
			return (int[])ids.ToArray(typeof(int));
		}
	}
}
