/*
 * Tests four things. Settings, part and job documents must survive an XML round trip and rebuild
 * the runtime model, and broken part or job files must load as defaults. A history entry logged
 * through NLog must become a CSV header plus one row. Vector2D's polar and Cartesian forms must
 * agree. Drilled-hole geometry must give the expected centre-of-gravity depth and sector
 * clearance. Round trips are checked by comparing re-serialized XML text, so every serialized
 * field is compared at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Balancer;
using Balancer.SettingsModel;
using Xunit;
using JobSettings = Balancer.JobSettingsModel.Job;
using PartSettings = Balancer.JobSettingsModel.Part;

namespace Balancer.Tests
{
	public class SettingsFileTests
	{
		/// <summary>
		/// Serializes with the project's Serializer into a string, so two objects can be compared
		/// by their XML text.
		/// </summary>
		private static string Xml<T>(T value)
		{
			var writer = new StringWriter();
			global::Utilities.Serializer.SerializeToXml(value, writer);
			return writer.ToString();
		}

		private static T FromXml<T>(string xml)
		{
			return global::Utilities.Serializer.DeserializeFromXml<T>(new StringReader(xml));
		}

		/// <summary>
		/// A fresh GUID name gives each test its own file under the temp folder; the tests delete
		/// it in finally blocks.
		/// </summary>
		private static string TempFile()
		{
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
		}

		[Fact]
		public void SettingsDocumentLoadsBackTheSameAndBuildsTheModel()
		{
			var settings = new SettingsModelRoot();
			settings.job.jobName = "Crank 4";
			settings.measurement.revolutions = 32;
			settings.machine.maxVFDOutputRPM = 1500;
			settings.planes.leftPlane.correctionRadius = 0.1;
			settings.planes.leftPlane.oneHole.angleInputs.AddRange(new[] { 1.5, 2.5 });
			settings.rotor.massCenterType = CMPositions.Offset;
			settings.sensors.sensor2.location = SensorLocation.Front;
			settings.sensors.factoryCalibration.magPolyCoefs[1][3] = 2.5;
			settings.sensors.operatorCalibration.leftPlaneMassVector = new Vector(0.1, 1.0);

			string xml = Xml(settings);
			SettingsModelRoot loaded = FromXml<SettingsModelRoot>(xml);
			// Serializing the loaded copy again and matching the first text shows the round trip
			// dropped or altered nothing.
			Assert.Equal(xml, Xml(loaded));

			Balancer.Model.ModelRoot model = loaded.GetModel();
			Assert.Equal("Crank 4", model.job.jobName);
			Assert.Equal(32, model.measurement.revolutions);
			Assert.Equal(1500, model.machine.maxVFDOutputRPM);
			// The model hands the same encoder instance to the root and to the measurement
			// section.
			Assert.Same(model.encoder, model.measurement.encoder);
			// Two one-hole angles were saved, but the model keeps only the first. The two-hole
			// inputs were never set and come out as two zeros.
			Assert.Equal(new[] { 1.5 }, model.planes.leftPlane.oneHole.angleInputs);
			Assert.Equal(new[] { 0.0, 0.0 }, model.planes.leftPlane.twoHole.angleInputs);
			Assert.Equal(CMPositions.Offset, model.rotor.massCenterType);
			Assert.Equal(2.5, model.sensors.factoryCalibration.magPolyCoefs[1][3]);
			// The settings' leftPlaneMassVector (0.1, 1.0) reaches the model as
			// leftKnownMassVector with an angle of 1.0.
			Assert.Equal(1.0, model.sensors.operatorCalibration.leftKnownMassVector.angle);
		}

		[Fact]
		public void PartFileLoadsBackTheSameAndABrokenOneGivesTheDefaults()
		{
			var part = new PartSettings();
			part.partName = "Flywheel";
			part.planes.rightPlane.holePattern = CorrectionHolePatterns.TwoHolesPattern;
			part.slug.fillType = HMFillTypes.TotalVolume;
			string path = TempFile();
			try
			{
				PartSettings.Serialize(path, part);
				PartSettings loaded = PartSettings.Deserialize(path);
				Assert.Equal(Xml(part), Xml(loaded));
				Assert.Equal(CorrectionHolePatterns.TwoHolesPattern, loaded.GetModel().planes.rightPlane.holePattern);

				// A truncated document must not throw; Deserialize falls back to a part with the
				// default name.
				File.WriteAllText(path, "<Part><partName>");
				Assert.Equal(PartSettings.PartNameDefault, PartSettings.Deserialize(path).partName);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void JobFileCarriesTheModelsJobAndABrokenOneGivesTheDefaults()
		{
			Balancer.Model.ModelRoot model = new SettingsModelRoot().GetModel();
			model.job.jobName = "Job 12";
			model.machine.operatorName = "Ann";
			model.measurement.selectedSensors = SensorSets.SensorsOneAndThree;
			model.history.entries.Add(new Balancer.Model.History.Entry { measNumber = 1, leftMass = "1.20 g", toleranceRotorGrade = RotorGrades.G6_3 });
			string path = TempFile();
			try
			{
				var job = new JobSettings(model.JobModelJob);
				JobSettings.Serialize(path, job);
				// The temp file is used as a directory here, so this path can't be created, and
				// Serialize must let the IOException out.
				Assert.ThrowsAny<IOException>(() => JobSettings.Serialize(Path.Combine(path, "unwritable.job"), job));
				JobSettings loaded = JobSettings.Deserialize(path);
				Assert.Equal(Xml(job), Xml(loaded));

				Balancer.Model.ModelRoot other = new SettingsModelRoot().GetModel();
				// The job file is loaded into a second, fresh model, which supplies its own
				// encoder. Job name, operator, sensor set and history must all arrive.
				other.JobModelJob = loaded.GetModel(other.encoder);
				Assert.Equal("Job 12", other.job.jobName);
				Assert.Equal("Ann", other.machine.operatorName);
				Assert.Equal(SensorSets.SensorsOneAndThree, other.measurement.selectedSensors);
				Assert.Equal("1.20 g", Assert.Single(other.history.entries).leftMass);

				File.WriteAllText(path, "not xml");
				Assert.Equal(JobSettings.JobNameDefault, JobSettings.Deserialize(path).jobName);
			}
			finally
			{
				File.Delete(path);
			}
		}
	}

	public class MeasurementHistoryCsvTests
	{
		[Fact]
		public void HistoryCsvHasAHeaderAndAColumnPerRecordField()
		{
			var entry = new Balancer.Model.History.Entry { measNumber = 3, measTag = "run 7", LPMomentMag = 1.5, toleranceRotorGrade = RotorGrades.G6_3 };
			string path = Balancer.Utilities.NLogUtil.GetFileTargetPath(Balancer.Utilities.NLogUtil.GetFileTarget("AsyncMeasCSVfile"));

			// As Reports.LogMeasurements writes the history.
			Balancer.Utilities.NLogUtil.ResetFileTarget("AsyncMeasCSVfile");
			NLog.LogManager.GetLogger("CSVMeasLogger").Log(entry.GetLogEventInfo());
			// Flush makes the asynchronous target write before the file is read.
			NLog.LogManager.Flush();

			string[] lines = File.ReadAllLines(path);
			string[] names = typeof(Balancer.Model.History.Entry).GetFields().Select(field => field.Name).ToArray();
			// Exactly a header and one record are expected, so nothing from earlier runs may
			// remain after the reset.
			Assert.Equal(2, lines.Length);
			// The header lists Entry's public fields in reflection order. Values are written
			// as-is: 1.5 as "1.5", the enum by its name.
			Assert.Equal(names, lines[0].Split(','));
			string[] values = lines[1].Split(',');
			Assert.Equal(names.Length, values.Length);
			Assert.Equal("3", values[Array.IndexOf(names, "measNumber")]);
			Assert.Equal("run 7", values[Array.IndexOf(names, "measTag")]);
			Assert.Equal("1.5", values[Array.IndexOf(names, "LPMomentMag")]);
			Assert.Equal("G6_3", values[Array.IndexOf(names, "toleranceRotorGrade")]);
		}
	}

	public class VectorTests
	{
		[Fact]
		public void PolarAndCartesianFormsAgree()
		{
			var v = new Vector2D(3, 4);
			// A 3-4-5 triangle, compared to 12 decimal places. Setting Angle to π/2 then keeps the
			// magnitude 5 and turns the vector onto +Y.
			Assert.Equal(5, v.Magnitude, 12);
			v.Angle = Math.PI / 2;
			Assert.Equal(0, v.X, 12);
			Assert.Equal(5, v.Y, 12);

			var w = new Vector2D();
			w.SetPolarValue(2, Math.PI);
			Assert.Equal(-2, w.X, 12);
			Assert.Equal(180, w.AngleDegrees, 9);

			// v is (0, 5), w * 2 is (-4, 0) and (1, 1) / 2 is (0.5, 0.5), so the sum is (-4.5,
			// 4.5). The distance from (0, 5) to (-2, 0) is √(4 + 25).
			Vector2D sum = v + w * 2 - new Vector2D(1, 1) / 2;
			Assert.Equal(-4.5, sum.X, 12);
			Assert.Equal(4.5, sum.Y, 12);
			Assert.Equal(Math.Sqrt(29), Vector2D.Distance(v, w), 12);
			Assert.True(v >= w);
			Assert.True(v == v.Clone());
		}

		[Fact]
		public void VectorsOfDifferentUnitsDoNotAdd()
		{
			var mass = new UnitsVector2D(UnitsVector2D.VectorType.Mass, 1, 0);
			var moment = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0, 1);
			// Adding a mass vector to a moment vector must throw; a sum of two vectors of the same
			// type keeps that type.
			Assert.Throws<ArgumentException>(() => mass + moment);
			Assert.Equal(UnitsVector2D.VectorType.Mass, (mass + mass).UnitsType);
		}
	}

	public class DrillingTests
	{
		// A radial hole 15 mm deep with a 10 mm, 90° bit: 10 mm of cylinder over a 5 mm cone, on a
		// rotor of radius 100 mm whose drillable sector runs from 30° to 90°.
		private static Legacy.DrilledHole Hole(double angleDegrees)
		{
			// The Drill is created without running its constructor, and its private drill field is
			// set by reflection. With a 10 mm bit and a 90° tip, the cone is 5 mm deep.
			var drill = (Legacy.Drill)RuntimeHelpers.GetUninitializedObject(typeof(Legacy.Drill));
			typeof(Legacy.Drill).GetField("drill", BindingFlags.NonPublic | BindingFlags.Instance)
				.SetValue(drill, new Model.Drill { Diameter = 0.01, IncludedTipAngle = Math.PI / 2, BitDepthMaximum = 0.05 });
			var plane = new Model.Plane { physicalRadius = 0.1, startAngle = Math.PI / 6, endAngle = Math.PI / 2 };
			var hole = new Legacy.DrilledHole(HoleOrientations.Radial, drill, new Legacy.Rotor(new ViewModel.Plane(plane)), null);
			hole.Depth = new PhysicsUnits.Length(0.015);
			hole.MinWallThickness = new PhysicsUnits.Length(0.002);
			hole.RotorAngle = angleDegrees * Math.PI / 180;
			return hole;
		}

		[Fact]
		public void RadialHoleCGWeighsTheCylinderAndTheConeBelowIt()
		{
			// The cylinder's centre sits at 5 mm. The cone weighs a third of a cylinder of its
			// height, and its centre lies a quarter of its height past the 10 mm base. Weighted:
			// 0.00006875 / 0.0116667 ≈ 5.89 mm.
			Assert.Equal((0.01 * 0.005 + 0.005 / 3 * (0.01 + 0.005 / 4)) / (0.01 + 0.005 / 3), Hole(60).RadialHoleCGDepth, 12);
		}

		[Fact]
		public void RadialHoleMustKeepTheWallToBothSectorEdges()
		{
			// BalanceCalc is created uninitialized and its private check is invoked by reflection;
			// lowerEdge picks the 30° or the 90° sector edge. At 60° each edge is 30° away, about
			// 52 mm of arc at 100 mm radius. At 33° only about 5 mm of arc lies to the lower edge,
			// less than the 5 mm hole radius plus the 2 mm wall.
			var calc = RuntimeHelpers.GetUninitializedObject(typeof(BalanceCalc));
			Func<bool, Legacy.DrilledHole, bool> clear = (lowerEdge, hole) => (bool)typeof(BalanceCalc)
				.GetMethod("RadialHoleClearanceAtThetaToAngleDistanceOK", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(calc, new object[] { lowerEdge, hole });
			Assert.True(clear(true, Hole(60)));
			Assert.True(clear(false, Hole(60)));
			// At 33° the hole's side reaches past the 30° edge.
			Assert.False(clear(true, Hole(33)));
		}
	}
}
