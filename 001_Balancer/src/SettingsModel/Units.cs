/*
 * Fixes the units the model computes in (meter, kilogram, newton and radian) as constants, and
 * keeps the units shown to the user as fields, defaulting to inch, ounce, newton and degree. Only
 * the view units are stored and copied to and from ViewModel.Units. SettingsModelRoot builds the
 * view model's units from this object.
 */
using ZALTEMEX.Quantities;

namespace Balancer.SettingsModel
{
    public class Units
    {
        public const LengthUnit LengthModelUnit = LengthUnit.Meter;
        public const LengthUnit LengthDefaultViewUnit = LengthUnit.Inch;
        public const MassUnit MassModelUnit = MassUnit.Kilogram;
        public const MassUnit MassDefaultViewUnit = MassUnit.Ounce;
        public const ForceUnit ForceModelUnit = ForceUnit.Newton;
        /// <summary>
        /// Force is the only quantity whose default view unit equals its model unit.
        /// </summary>
        public const ForceUnit ForceDefaultViewUnit = ForceUnit.Newton;
        public const AngleUnit AngleModelUnit = AngleUnit.Radian;
        public const AngleUnit AngleDefaultViewUnit = AngleUnit.Degree;

        public LengthUnit LengthViewUnit = LengthDefaultViewUnit;
        public MassUnit MassViewUnit = MassDefaultViewUnit;
        public ForceUnit ForceViewUnit = ForceDefaultViewUnit;
        public AngleUnit AngleViewUnit = AngleDefaultViewUnit;

        public Units() { }

        /// <summary>
        /// A null viewModel throws NullReferenceException on the first read.
        /// </summary>
        public Units(Balancer.ViewModel.Units viewModel)
        {
            LengthViewUnit = viewModel.LengthViewUnit;
            MassViewUnit = viewModel.MassViewUnit;
            ForceViewUnit = viewModel.ForceViewUnit;
            AngleViewUnit = viewModel.AngleViewUnit;
        }

        public Balancer.ViewModel.Units GetViewModel()
        {
            Balancer.ViewModel.Units viewModel = new Balancer.ViewModel.Units();
            viewModel.LengthViewUnit = LengthViewUnit;
            viewModel.MassViewUnit = MassViewUnit;
            viewModel.ForceViewUnit = ForceViewUnit;
            viewModel.AngleViewUnit = AngleViewUnit;
            return viewModel;
        }
    }
}
