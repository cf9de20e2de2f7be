/*
 * Works out an automatic hole pattern that cancels the measured unbalance in one correction plane.
 * It can remove mass with drilled holes, or add slug mass at the opposite angle. It first sizes
 * one deepest allowed hole from the drill and rotor limits and derives the minimum angular pitch
 * between neighbouring holes. It then adds holes symmetrically about the unbalance angle until
 * their combined projected moment can reach the target, and scales the depth down so that hole
 * count gives the target exactly. The pattern is checked against the rotor sector and wall
 * thickness settings, and the holes, angles, depth and summed correction vector are written to the
 * chosen plane's properties, with all problems reported only through the logger.
 */
using System;
using System.Collections.Generic;
using Balancer;
using Balancer.Legacy;
using Balancer.ViewModel;
using System.Windows;
using NLog;
using PhysicsUnits;

namespace Balancer
{
	public partial class BalanceCalc : LamdaExpressionINotifyPropertyChanged
	{
		/// <summary>
		/// Projected drill depths are calculated and can be compared, if 0 then no solution exists
		/// </summary>
		private void CalculateCorrectionAutoPattern(bool SubMass, CorrectionPlanes Plane)
		{
			DrilledHole fullDepthHole;
			DrilledHole hole;
			double holeDepth;
			int holesUsed;
			bool HoleCalculationProblem = false;
			// PrevMoment and PrevNMoment sum, in multiples of one max hole's moment, the projected
			// moment of the odd and even hole counts; totLeft keeps whichever sum met the target.
			double maxMoment, PrevMoment, PrevNMoment = 0, totLeft = 0;
			double patternAngleSpread;								// total degrees used in correction pattern, start to finish
			double targetHoleMass;
			Drill useDrill;
			Legacy.Rotor usedRotor;
			HoleOrientations useOrientation;

			UnitsVector2D useUBMomentVector = new UnitsVector2D(UnitsVector2D.VectorType.Moment);
			PhysicsUnits.Length useCorrectionRadius = new PhysicsUnits.Length();

			// The lock covers only the disabled check; the rest of the calculation runs outside
			// it.
			lock(Legacy.Measurement.CalculationsLock)
			{
				if(MEAS.CalculationsDisabled)
				{
					logger.Debug("CalculateCorrectionAutoPattern Calculations disabled return.");
					return;	
				}
				

			}
			string txtSubMass, planeName;
			if (SubMass)
			{
				txtSubMass = "Sub";
				useDrill = MODEL.DRILL;
			}
			else
			{
				txtSubMass = "Add";
				useDrill = MODEL.SLUG.SlugDrill;
				// The slug drill takes its wall clearance from the main drill, so Add and Sub
				// patterns use the same clearance setting.
				useDrill.DrillHoleClearance.ModelUnitsValue = MODEL.DRILL.DrillHoleClearance.ModelUnitsValue;
			}
			switch (Plane)
			{
				case CorrectionPlanes.LeftPlane:
					planeName = "Left Plane";
					usedRotor = LeftPlaneRotor;
					useOrientation = LeftPlaneHoleOrientation;
					if (SubMass)
					{
						// Sub removes the set share of the unbalance; with UBCorrectionPercentage
						// 90 the factor is 0.9.
						useUBMomentVector = (this.UBCorrectionPercentage / 100.0d) * LeftPlaneMomentVector;
					}
					else
					{
						// Add mirrors the percentage about 100: with 90 the factor is 1 + (1 -
						// 0.9) = 1.1, so a setting below 100 asks for more than the full unbalance
						// moment.
						useUBMomentVector = (1 + (1 - (this.UBCorrectionPercentage / 100.0d))) * LeftPlaneMomentVector;
					}
					useCorrectionRadius = LeftPlaneCorrectionRadius.Clone();
					break;
				case CorrectionPlanes.RightPlane:
					planeName = "Right Plane";
					usedRotor = RightPlaneRotor;
					useOrientation = RightPlaneHoleOrientation;
					if (SubMass)
					{
						useUBMomentVector = (this.UBCorrectionPercentage / 100.0d) * RightPlaneMomentVector;
					}
					else
					{
						useUBMomentVector = (1 + (1 - (this.UBCorrectionPercentage / 100.0d))) * RightPlaneMomentVector;
					}
					useCorrectionRadius = RightPlaneCorrectionRadius.Clone();
					break;
				case CorrectionPlanes.StaticBalance:
					planeName = "Static Balance";
					usedRotor = StaticBalanceRotor;
					useOrientation = StaticBalanceHoleOrientation;
					if (SubMass)
					{
						useUBMomentVector = (this.UBCorrectionPercentage / 100.0d) * UnbalanceMomentVector;
					}
					else
					{
						useUBMomentVector = (1 + (1 - (this.UBCorrectionPercentage / 100.0d))) * UnbalanceMomentVector;
					}
					useCorrectionRadius = StaticUnbalanceCorrectionRadius.Clone();
					break;
				default:
					planeName = "BAD PLANE NAME";
					usedRotor = null;
					useOrientation = HoleOrientations.Radial;
					useUBMomentVector = null;
					useCorrectionRadius.ModelUnitsValue = 0;
					logger.Error("Bad Plane Name in CalculateCorrectionAutoPattern");
					break;
			}
			// The plane's own unbalance (useUBMomentVector keeps its angle) must fall in its rotor's sector for Sub; slugs
			// add mass, so for Add it must fall in the sector turned half a turn.
			if (!(SubMass ? VectorWithinSector(useUBMomentVector.Angle, usedRotor.StartAngle, usedRotor.EndAngle)
						  : VectorWithinSector(useUBMomentVector.Angle, NPA(usedRotor.StartAngle + Math.PI), NPA(usedRotor.EndAngle + Math.PI))))
			{
				logger.Warn("No {0} Mass solution with current UB vector angle", txtSubMass);
				return;
			}
			// The max hole is the deepest hole the drill, operator limit and rotor allow; its
			// moment and pitch drive the hole count, and its depth is later cut down to the
			// working depth.
			DrilledHole PatternMaxHole = new DrilledHole(useOrientation, useDrill, usedRotor, VM); // so we have the max programmed hole info
			// Minimum wall thickness comes from the drill clearance, so it shapes both the depth
			// limit and the pitch.
			PatternMaxHole.MinWallThickness.ModelUnitsValue = useDrill.DrillHoleClearance.ModelUnitsValue;
			if (SubMass)
				PatternMaxHole.FillType = HoleFillTypes.NoFill;
			else
			{
				if (MODEL.SLUG.SlugFillType == HMFillTypes.CylinderVolume)
					PatternMaxHole.FillType = HoleFillTypes.CylinderVolume;
				if (MODEL.SLUG.SlugFillType == HMFillTypes.TotalVolume)
					PatternMaxHole.FillType = HoleFillTypes.TotalVolume;
			}
			PatternMaxHole.Rotor.CorrectionRadius = useCorrectionRadius.ModelUnitsValue;
			logger.Debug("");
			logger.Info("Calculating new {0} {1} Mass auto pattern solution...", planeName, txtSubMass);
			// On invalid input the method returns before anything is stored, so the plane's
			// earlier pattern results stay as they were.
			if (!ValidInputParameters(PatternMaxHole, useDrill, planeName))
				return;
			HoleCalculationProblem = false; // to be safe, we are going to get new drill depths each time
			// Radial example: radius 50, wall 3, bit 40, operator 60 gives min(47, min(40, 60)) =
			// 40.
			if (PatternMaxHole.Orientation == HoleOrientations.Radial)
				PatternMaxHole.Depth.ModelUnitsValue = Math.Min(usedRotor.PhysicalRadius.ModelUnitsValue - PatternMaxHole.MinWallThickness.ModelUnitsValue, Math.Min( useDrill.BitMaxDepth.ModelUnitsValue, useDrill.OperatorMaxDepth.ModelUnitsValue)); // set it to full radial depth here to get the Min Hole Containing Angle
			else
				PatternMaxHole.Depth.ModelUnitsValue = Math.Min(PatternMaxHole.TotalDepthForCylDepth(usedRotor.Thickness.ModelUnitsValue), Math.Min(useDrill.BitMaxDepth.ModelUnitsValue, useDrill.OperatorMaxDepth.ModelUnitsValue)); // set it to full axial depth here to get the Min Hole Containing Angle
			logger.Debug("hole direction = {0}" , PatternMaxHole.Orientation);
			logger.Debug("hole max depth = {0}", ViewUnits.ToView(PatternMaxHole.Depth.ModelUnitsValue, units.LengthViewUnit));
			logger.Debug("hole diam = {0:F3}", ViewUnits.ToView(PatternMaxHole.Drill.Diameter.ModelUnitsValue, units.LengthViewUnit));
			
			// alpha is the smallest angle, in radians, between neighbouring hole centres; it sets
			// both the pattern pitch and how many holes fit before the quarter turn limit.
			double alpha;
			if (PatternMaxHole.Orientation == HoleOrientations.Radial)			// MINimum adjacent hole containing angle
				alpha = MinRadialAlpha(PatternMaxHole);
			else // Axial
			{
				alpha = PatternMaxHole.MinAxialAlpha(useCorrectionRadius.ModelUnitsValue);
				
			}
			logger.Debug(PatternMaxHole.Orientation == HoleOrientations.Radial ? @"H2HAlpha = {0} degrees" : @"Axial H2HAlpha = {0} degrees", RadiansToDegrees(alpha));
			logger.Debug(@"UB moment = {0}", ViewUnits.ToString(useUBMomentVector.MomentUnit.ModelUnitsValue, units.MomentViewUnit, 2));
			logger.Debug(@"each max Hole Mass = {0}", ViewUnits.ToString(PatternMaxHole.MassRemoved.ModelUnitsValue, units.MassViewUnit, 2));
			if (PatternMaxHole.Orientation == HoleOrientations.Radial)
			{
				logger.Debug(@"max hole CG radius = {0:F2} {1}", VM.LengthViewUnitsFromModelUnits(PatternMaxHole.Rotor.PhysicalRadius.ModelUnitsValue - PatternMaxHole.RadialHoleCGDepth), VM.VMLengthViewUnitsSymbol); 
			}
			else
			{
				// The axial hole's centre may sit no farther out than radius minus wall minus half
				// the drill: radius 100, wall 3, drill 10 gives 92.
				double maxCorrRad = PatternMaxHole.Rotor.PhysicalRadius.ModelUnitsValue - PatternMaxHole.MinWallThickness.ModelUnitsValue - PatternMaxHole.Drill.Diameter.ModelUnitsValue / 2.0d;
				logger.Debug(@"max hole correction radius = {0:F2} {1}", VM.LengthViewUnitsFromModelUnits(maxCorrRad), VM.VMLengthViewUnitsSymbol);
				// The clamped radius also feeds the stored AxialHoleRotorRadius and the axial edge
				// checks further down.
				if (useCorrectionRadius.ModelUnitsValue > maxCorrRad)
				{
					logger.Warn("{0} Static Balance correction radius too large for Rotor, drill & wall thickness combination; using reduced value of {1}.", planeName, maxCorrRad);
					useCorrectionRadius.ModelUnitsValue = maxCorrRad;
					PatternMaxHole.Rotor.CorrectionRadius = maxCorrRad;
				}
			}

			#region radial: hole count needed for the moment
			PrevMoment = 0;
			PrevNMoment = 0;
			holesUsed = 0;
			// increase the hole quantity till we find a solution
			maxMoment = PatternMaxHole.FilledHoleNetMoment.MomentUnit.ModelUnitsValue; // this is the NET moment from the Max filled hole

			// Hole count grows one at a time. The loop stops once holeCount / 2 (integer division) times
			// alpha reaches 90 degrees, so holes stay within a quarter turn of the unbalance. With
			// alpha 30 degrees it tries at most 5 holes.
			for (int holeCount = 1; holeCount / 2 * alpha < (Math.PI / 2); holeCount += 1) // add or subtract holes till UB is reached
			{
				// An even pattern straddles the unbalance with pairs at ±alpha/2, ±3alpha/2 and so
				// on, each pair adding 2cos of its offset; with alpha 30 degrees two holes give
				// 2cos15 = 1.932 and four holes give 1.932 + 2cos45 = 3.346.
				if (holeCount % 2 == 0) // even number of holes, e.g. 2, 4, ...  ...  == gravity angle + alpha/2 + alpha * (holes-1)/2  == 90 for static
				{
					PrevNMoment += 2 * Math.Cos((holeCount - 1) / 2.0d * alpha);
				}
				else // odd number of holes, e.g. 1, 3, ...  ...  
				{
					// An odd pattern puts one hole on the unbalance angle (cos 0 = 1) and pairs at
					// ±alpha, ±2alpha; with alpha 30 degrees the sums for 1, 3 and 5 holes are 1,
					// 2.732 and 3.732.
					if (holeCount == 1) // 1 hole case
						PrevMoment += (Math.Cos((holeCount - 1) / 2.0d * alpha));
					else
						PrevMoment += 2 * (Math.Cos((holeCount - 1) / 2.0d * alpha));
				}
				// if the drilling holes total mass > the UB and we have not yet found a solution...
				if (PrevMoment * maxMoment >= useUBMomentVector.MomentUnit.ModelUnitsValue)
				{
					holesUsed = holeCount;
					totLeft = PrevMoment;
					break;
				}
				else if (PrevNMoment * maxMoment >= useUBMomentVector.MomentUnit.ModelUnitsValue)
				{
					holesUsed = holeCount;
					totLeft = PrevNMoment;
					break;
				}
			}
			#endregion
			// holesUsed stays 0 when the angle limit ends the loop before either sum reaches the
			// target; nothing is stored in that case.
			if(holesUsed == 0)
			{
				logger.Warn(@"No {0} {1} auto pattern solution found, adjust drill parameters", planeName, txtSubMass);
				HoleCalculationProblem = true;
			}
			else
			{
				logger.Debug(@"{0} {2} auto pattern has {1} holes", planeName, holesUsed, txtSubMass);
				if (PatternMaxHole.Orientation == HoleOrientations.Radial)
				{
					// Dividing the target moment by the unitless sum gives the moment each hole
					// must carry, not a length, and SetRadialDepthFromMoment turns it into a
					// depth; with totLeft 3.346 and a target of 3 × maxMoment each hole needs
					// about 0.897 × maxMoment.
					holeDepth = useUBMomentVector.MomentUnit.ModelUnitsValue / totLeft;
					holeDepth = Math.Abs(holeDepth); // sign only affects direction of the vector
					PatternMaxHole.SetRadialDepthFromMoment(holeDepth);
				}
				else // Axial
				{
					// Same per-hole moment as the radial case, turned into an axial depth instead.
					holeDepth = useUBMomentVector.MomentUnit.ModelUnitsValue / totLeft;
					holeDepth = Math.Abs(holeDepth); // sign only affects direction of the vector
					PatternMaxHole.SetAxialDepthFromMoment(holeDepth);
				}
				logger.Debug(@"Hole Drill Depths = {0} {1}", VM.LengthViewUnitsFromModelUnits(PatternMaxHole.Depth.ModelUnitsValue), VM.VMLengthViewUnitsSymbol);
				// Read after the depth was set, so this is the mass of the reduced hole, not the
				// full-depth one.
				targetHoleMass = PatternMaxHole.MassRemoved.ModelUnitsValue;
				logger.Debug(@"TargetHoleMass = {0}", ViewUnits.ToString(targetHoleMass, units.MassViewUnit, 2));
				// Example: 4 holes at 30 degrees span 90 degrees, so the edges sit 45 degrees
				// either side of the pattern centre.
				patternAngleSpread = (holesUsed - 1) * alpha;
				logger.Debug(@"PatternAngleSpread = {0:F2}", RadiansToDegrees(patternAngleSpread));
				#region check pattern angles
				if(PatternMaxHole.Orientation == HoleOrientations.Radial) // check that first & last hole are in acceptable sector angle for the Rotor
				{
					// Sub centres the pattern on the unbalance angle and Add on the angle half a
					// turn away, matching where the holes are placed below.
					if(SubMass)
					{
						if (!VectorWithinSector(useUBMomentVector.Angle - (patternAngleSpread / 2), PatternMaxHole.Rotor.StartAngle, PatternMaxHole.Rotor.EndAngle))
						{
							logger.Warn(" {0} low edge of hole pattern is out of Rotor sector bounds", planeName);
							HoleCalculationProblem = true;
						}
						if (!VectorWithinSector(useUBMomentVector.Angle + (patternAngleSpread / 2), PatternMaxHole.Rotor.StartAngle, PatternMaxHole.Rotor.EndAngle))
						{
							logger.Warn(@"{0} Upper edge of hole pattern is out of Rotor sector bounds", planeName);
							HoleCalculationProblem = true;
						}
					}
					else
					{
						if (!VectorWithinSector(NPA(useUBMomentVector.Angle + Math.PI) - (patternAngleSpread / 2), PatternMaxHole.Rotor.StartAngle, PatternMaxHole.Rotor.EndAngle))
						{
							logger.Warn(" {0} low edge of hole pattern is out of Rotor sector bounds", planeName);
							HoleCalculationProblem = true;
						}
						if (!VectorWithinSector(NPA(useUBMomentVector.Angle + Math.PI) + (patternAngleSpread / 2), PatternMaxHole.Rotor.StartAngle, PatternMaxHole.Rotor.EndAngle))
						{
							logger.Warn(@"{0} Upper edge of hole pattern is out of Rotor sector bounds", planeName);
							HoleCalculationProblem = true;
						}
					}
				}
				else // axial, use tangent point angle (with drill radius considered)
				{
					// Axial holes are checked as whole holes at the two edge angles, using a clone
					// of the max hole whose angle is set to each edge in turn.
					hole = PatternMaxHole.Clone();
					if (SubMass)
						hole.RotorAngle = useUBMomentVector.Angle - (patternAngleSpread / 2);
					else
						hole.RotorAngle = NPA(useUBMomentVector.Angle + Math.PI) - (patternAngleSpread / 2);
					if (!AxialHoleWithinSector(hole, useCorrectionRadius.ModelUnitsValue, planeName))
					{
						logger.Warn(@"{0} Lower angle edge of hole pattern is out of Rotor sector bounds", planeName);
						HoleCalculationProblem = true;
					}
					if (SubMass)
						hole.RotorAngle = useUBMomentVector.Angle + (patternAngleSpread / 2);
					else
						hole.RotorAngle = NPA(useUBMomentVector.Angle + Math.PI) + (patternAngleSpread / 2);
					if (!AxialHoleWithinSector(hole, useCorrectionRadius.ModelUnitsValue, planeName))
					{
						logger.Warn(@"{0} Upper angle edge of hole pattern is out of Rotor sector bounds", planeName);
						HoleCalculationProblem = true;
					}

				}
				#endregion
				#region create the MODEL.CorrectionHolePattern
				// now that we have the correct hole depth & number of holes that fill the SUB/Add mass, build a correction pattern
				// create drilled hole list to use
				_correctionHolePattern.Clear(); // delete the old hole list
				double patternFirstHoleAngle = 0.0d;
				double patterLastHoleAngle = 0.0d;
				// CVfinal collects the moment of every placed hole, so after the loop it is the
				// pattern's total correction.
				UnitsVector2D CVfinal = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0.0d, 0.0d);
				UnitsVector2D CV = new UnitsVector2D(UnitsVector2D.VectorType.Moment, 0.0d, 0.0d);
				if ((holesUsed % 2) == 0) // even number of holes, e.g. 2, 4, ...  ...  == gravity angle + alpha/2 + alpha * (holes-1)/2  == 90 for static
				{
					logger.Debug(@"Even hole pattern, {0} holes" , holesUsed);
					for (int i = 1; i <= holesUsed; i += 1)
					{
						fullDepthHole = new DrilledHole(PatternMaxHole.Orientation, useDrill, usedRotor, VM);
						fullDepthHole.FillType = HoleFillTypes.NoFill;
						// Example with 4 holes and alpha 30 degrees: offsets (i - 3) × 30 + 15
						// give -45, -15, 15 and 45 degrees from the unbalance.
						fullDepthHole.RotorAngle = useUBMomentVector.Angle + ((i - (holesUsed / 2) - 1) * alpha) + (alpha / 2);
						if (!SubMass)
							fullDepthHole.RotorAngle = NPA(fullDepthHole.RotorAngle + Math.PI);
						// Each even-pattern hole adds the reduced hole mass times the correction
						// radius at its own angle.
						CV.SetPolarValue(targetHoleMass * PatternMaxHole.Rotor.CorrectionRadius, fullDepthHole.RotorAngle);
						CVfinal = CVfinal + CV;
						logger.Debug(@"{0} auto pattern correction vector = {1}", planeName, CVfinal.ToStringPolarDegrees());
						_correctionHolePattern.Add(fullDepthHole);
						if(i == 1)
						{
							patternFirstHoleAngle = fullDepthHole.RotorAngle;
							logger.Debug(@"1st hole at {0:F0} degrees", RadiansToDegrees(fullDepthHole.RotorAngle));
						}
						if(i == holesUsed)
						{
							patterLastHoleAngle = fullDepthHole.RotorAngle;
							logger.Debug(@"Last hole at {0:F0} degrees", RadiansToDegrees(fullDepthHole.RotorAngle));
						}
					}
				}
				else // odd number of holes, e.g. 1, 3, ...  ...  
				{
					logger.Debug(@"Odd hole pattern, {0} holes", holesUsed);
					for (int i = 1; i <= holesUsed; i += 1)
					{
						fullDepthHole = new DrilledHole(PatternMaxHole.Orientation, useDrill, usedRotor, VM);
						// Example with 3 holes and alpha 30 degrees: holesUsed / 2 is 1, so
						// offsets (i - 2) × 30 give -30, 0 and 30 degrees.
						fullDepthHole.RotorAngle = useUBMomentVector.Angle + ((i - (holesUsed / 2) - 1) * alpha);
						if (!SubMass)
							fullDepthHole.RotorAngle = NPA(fullDepthHole.RotorAngle + Math.PI);
						// Odd-pattern holes add the max hole's net filled moment rather than
						// targetHoleMass times the radius.
						CV.SetPolarValue(PatternMaxHole.FilledHoleNetMoment.MomentUnit.ModelUnitsValue, fullDepthHole.RotorAngle);
						CVfinal = CVfinal + CV;
						logger.Debug(@"{0} auto pattern correction vector = {1}", planeName, CVfinal.ToStringPolarDegrees());
						_correctionHolePattern.Add(fullDepthHole);
						if(i == 1)
						{
							patternFirstHoleAngle = fullDepthHole.RotorAngle;
							logger.Debug(@"1st hole at {0:F0} degrees", RadiansToDegrees(fullDepthHole.RotorAngle));
						}
						if(i == holesUsed)
						{
							patterLastHoleAngle = fullDepthHole.RotorAngle;
							logger.Debug(@"Last hole at {0:F0} degrees", RadiansToDegrees(fullDepthHole.RotorAngle));
						}
					}
				}
				// Results go to the chosen plane's properties; a plane value outside the three
				// cases stores nothing.
				switch (Plane)
				{
					case CorrectionPlanes.LeftPlane:
						this.LeftPlaneAutoPatternNumHoles = holesUsed;
						this.LeftPlaneAutoPatternFirstHoleAngle = patternFirstHoleAngle;
						this.LeftPlaneAutoPatternDeltaAngle = alpha;
						this.LeftPlaneAutoPatternLastHoleAngle = patterLastHoleAngle;
						this.LeftPlaneAutoPatternHoleDepth = PatternMaxHole.Depth;
						this.LeftPlaneAutoPatternAxialHoleRotorRadius = useCorrectionRadius.Clone();
						if (SubMass)
						{
							// A Sub result is stored with its sign flipped; an Add result is
							// stored as summed.
							this.LeftPlaneAutoPatternCorrectionMomentVector = CVfinal * -1.0d;
						}
						else
						{
							this.LeftPlaneAutoPatternCorrectionMomentVector = CVfinal;
						}
						// A new list is built so the next call's Clear of _correctionHolePattern
						// leaves the stored list untouched.
						LeftPlaneAutoPatternCorrectionHoleList = new List<DrilledHole>( _correctionHolePattern);
						break;
					case CorrectionPlanes.RightPlane:
						this.RightPlaneAutoPatternNumHoles = holesUsed;
						this.RightPlaneAutoPatternFirstHoleAngle = patternFirstHoleAngle;
						this.RightPlaneAutoPatternDeltaAngle = alpha;
						this.RightPlaneAutoPatternLastHoleAngle = patterLastHoleAngle;
						this.RightPlaneAutoPatternHoleDepth = PatternMaxHole.Depth;
						this.RightPlaneAutoPatternAxialHoleRotorRadius = useCorrectionRadius.Clone();
						if (SubMass)
						{
							this.RightPlaneAutoPatternCorrectionMomentVector = CVfinal * -1.0d;
						}
						else
						{
							this.RightPlaneAutoPatternCorrectionMomentVector = CVfinal;
						}
						RightPlaneAutoPatternCorrectionHoleList.Clear();
						RightPlaneAutoPatternCorrectionHoleList = new List<DrilledHole>(_correctionHolePattern);
						break;
					case CorrectionPlanes.StaticBalance:
						this.StaticBalanceAutoPatternNumHoles = holesUsed;
						this.StaticBalanceAutoPatternFirstHoleAngle = patternFirstHoleAngle;
						this.StaticBalanceAutoPatternDeltaAngle = alpha;
						this.StaticBalanceAutoPatternLastHoleAngle = patterLastHoleAngle;
						this.StaticBalanceAutoPatternHoleDepth = PatternMaxHole.Depth;
						this.StaticBalanceAutoPatternAxialHoleRotorRadius = useCorrectionRadius.Clone();
						if (SubMass)
						{
							this.StaticBalanceAutoPatternCorrectionMomentVector = CVfinal * -1.0d;
						}
						else
						{
							this.StaticBalanceAutoPatternCorrectionMomentVector = CVfinal;
						}
						StaticBalanceAutoPatternCorrectionHoleList = new List<DrilledHole>(_correctionHolePattern);
						break;
				}
				
				#endregion
				#region verify hole patterns
				// For radial patterns, checks the wall thickness at the first and last hole
				// angles; the flag passed is true for the start edge and false for the end edge.
				if (PatternMaxHole.Orientation == HoleOrientations.Radial) // check that both LUP & HUP min & max wall thickness meet the spec
				{
					hole = PatternMaxHole.Clone();
					hole.RotorAngle = patternFirstHoleAngle;
					if (!RadialHoleClearanceAtThetaToAngleDistanceOK(true, hole))
					{
						logger.Warn(@"{0} Start (lower) angle edge of radial hole pattern does not meet wall thickness setting",planeName);
						HoleCalculationProblem = true;
					}
					hole = PatternMaxHole.Clone();
					hole.RotorAngle = patterLastHoleAngle;
					if (!RadialHoleClearanceAtThetaToAngleDistanceOK(false, hole))
					{
						logger.Warn(@"{0} End (higher) angle edge of radial hole pattern does not meet wall thickness setting", planeName);
						HoleCalculationProblem = true;
					}
				}
				#endregion
				#region calculations done
				// The pattern has already been stored even when a problem was flagged; the flag
				// only picks the log message.
				if (HoleCalculationProblem)
					logger.Info("{0} {1} auto pattern solution needs refinement, adjust drill parameters.", planeName, txtSubMass);
				else
					logger.Info("{0} {1} has a good auto pattern solution", planeName, txtSubMass);
				#endregion
			}
		}

		/// <summary>
		/// Calculates and returns the appropriate alpha angle between two holes in a radial balance pattern for a Full Dynamic Balance machine
		/// Adjusted for the hole nearest the rotor surface to have the desired hole minimum wall thickness between it and the Rotor edge
		/// </summary>
		/// <returns>Radians</returns>
		/// <param name="hole">DrilledHole input parameters</param>
		private double MinRadialAlpha(DrilledHole hole)
		{
			// Builds one hole at angle 0 and works out the angle the next hole must be turned so
			// that the wall left between them meets the minimum thickness.
			Vector2D DrillCG = new Vector2D();
			Vector2D DrillRadius = new Vector2D();
			Vector2D DC = new Vector2D();
			double DAngle = 0.0d;
			
			Vector2D EV;

			// The point on the hole's axis at physical radius minus CylDepth, plus half the drill
			// diameter at right angles, gives DC, the side corner at the bottom of the hole.
			DrillCG.SetPolarValue(hole.Rotor.PhysicalRadius.ModelUnitsValue - hole.CylDepth, DAngle);
			DrillRadius.SetPolarValue(hole.Drill.Diameter.ModelUnitsValue / 2.0d, NPA(DAngle + Math.PI / 2.0d));
			DC = DrillCG + DrillRadius;
			// Law of cosines for a chord of length wall thickness at radius |DC|: cos = 1 -
			// w²/(2r²); for r 40 and w 4 this is 0.995, about 5.7 degrees.
			double ABC = Math.Acos(((Math.Pow(hole.MinWallThickness.ModelUnitsValue, 2) - (2 * (Math.Pow(DC.Magnitude, 2)))) / (-2 * (Math.Pow(DC.Magnitude, 2)))));
			
			EV = new Vector2D(DC);
			EV.Angle = EV.Angle + ABC;
			// ABE comes from the hole half width over the CG radius and is added twice, once for
			// each of the two neighbouring holes.
			double ABE = Math.Tan(DrillRadius.Magnitude / DrillCG.Magnitude);
			double alpha = ABC + (2 * ABE); 
			
			// The pitch is rounded to whole degrees, and Convert.ToInt32 rounds halves to even:
			// 29.6 becomes 30 and 28.5 becomes 28.
			int alphaDeg = Convert.ToInt32(RadiansToDegrees(alpha));
			return DegreesToRadians(alphaDeg);
		}

		#region InputParms
		/// <summary>
		/// Returns false without logging when BalancerConfig is not Full; otherwise it runs every
		/// check so that all failures are logged together.
		/// </summary>
		private bool ValidInputParameters(DrilledHole hole, Drill DRILL, string PlaneName) // check input parameters for valid, return false if not
		{
			bool allOK = true;
			if (MODEL.Options.BalancerConfig != ControlConfig.Full)
				return false;
			// Only exact zeros fail these checks; negative values pass them.
			if (hole.Drill.Diameter.ModelUnitsValue == 0)
			{
				logger.Warn(@"Caution: The Drill Bit Diameter = 0...");
				allOK = false;
			}
			if (hole.Drill.BitMaxDepth.ModelUnitsValue == 0)
			{
				logger.Warn("Caution: The Drill's Max Bit Depth = 0...");
				allOK = false;
			}
			if (hole.Drill.OperatorMaxDepth.ModelUnitsValue == 0)
			{
				logger.Warn("Caution: The Drill's Operator Max Depth setting = 0...");
				allOK = false;
			}
			if (hole.Rotor.PhysicalRadius.ModelUnitsValue == 0)
			{
				logger.Warn("Caution: The {0} Rotor has a 0 Diameter... ", PlaneName);
				allOK = false;
			}
			if (hole.Rotor.Thickness.ModelUnitsValue == 0)
			{
				logger.Warn("Caution: The {0} Rotor has a 0 Thickness... ", PlaneName);
				allOK = false;
			}
			// This check uses the DRILL argument's diameter: a 10 drill with a wall of 2 needs a
			// thickness of at least 14.
			if (hole.Rotor.Thickness.ModelUnitsValue < (DRILL.Diameter.ModelUnitsValue + 2 * hole.MinWallThickness.ModelUnitsValue))
			{
				logger.Warn("Caution: The {0} Rotor is too thin for the selected drill... ", PlaneName);
				allOK = false;
			}
			return allOK;
		}
		#endregion
		
	}
}
