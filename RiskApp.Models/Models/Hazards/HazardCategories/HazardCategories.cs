/*
 * Defines hazard categories, each sealed and derived from GenericHazards. Each class overrides
 * Name and Id with fixed values. Its constructor appends that category's hazards to the inherited
 * Values list. Every Hazard is built with the owning category's Id first, then a display text,
 * then its own fixed Guid, so the same hazard keeps the same identifier on every run.
 */
using System;
using System.Collections.Generic;

namespace RiskApp.Models.Models.Hazards.HazardCategories
{
    public sealed class MachineryHandToolsHazards : GenericHazards
    {
        /// <summary>
        /// Runs after the base constructor, so it depends on Values already having been created
        /// there. Id here is the override below, which is a constant expression, so each hazard is
        /// tagged with this category's Guid even during construction.
        /// </summary>
        public MachineryHandToolsHazards()
        {
            // Appends twelve hazards in this order, and lookups in Hazards.cs scan them in the
            // same order.
            Values.AddRange(new List<Hazard>
            {
                new Hazard(Id, "Contact with machinery / tools", Guid.Parse("19DB4223-2F17-4B0D-8F99-4F57AB2A5073")),
                new Hazard(Id, "Defective or inappropriate tools", Guid.Parse("308916C1-236E-4EC1-AE11-7A19408BE3B6")),
                new Hazard(Id, "Contact with Hot & Cold surfaces", Guid.Parse("E4F050FD-F80A-4400-892D-9279737E966E")),
                new Hazard(Id, "Stored energy", Guid.Parse("842472A5-B81E-4979-8AAE-0D24A0E7F98D")),
				new Hazard(Id, "Ejected materials from machines", Guid.Parse("1C98AB09-7882-4D7C-AC09-D09C514DCFA6")),
                new Hazard(Id, "Entanglement / drawn in", Guid.Parse("8B20C7D7-A157-4855-92C7-7A775BEBB8DE")),
                new Hazard(Id, "Stacking", Guid.Parse("B4BBC9F8-3BE0-472C-9995-E454253054F6")),
                new Hazard(Id, "Mechanical lifting operations", Guid.Parse("B1EF47E2-FD5A-4A1D-AB96-0276C10DDF06")),
                new Hazard(Id, "Shearing hazard", Guid.Parse("3B4146FF-2C72-42CD-9639-DA3245135826")),
                new Hazard(Id, "Cutting or severing hazard", Guid.Parse("FD1126E5-E507-43EF-9E66-81C838CC10D9")),
                new Hazard(Id, "Trapping / crushing / impact", Guid.Parse("0F87A349-CBCF-4E30-B843-A83440BEE4DF")),
                new Hazard(Id, "Pressurise equipments", Guid.Parse("3E6FFFCA-1C4D-4CA1-8F92-78E6D8DB6EF2"))
            });
        }

        /// <summary>
        /// Name is the text that Hazards.GetGenericHazard(string) matches exactly, including case
        /// and spacing.
        /// </summary>
        public override string Name => "Machinery / Hand tools";
        /// <summary>
        /// Parses the same literal on every read, so the Ids built into the hazards and any later
        /// comparison always give an equal Guid.
        /// </summary>
        public override Guid Id => Guid.Parse("57B208CD-7E73-4CFB-BCAF-2CB5BB146CFA");
    }

	/// <summary>
	/// A catch-all category with a single hazard, registered last in Hazards.cs.
	/// </summary>
	public sealed class OtherHazards : GenericHazards
	{
		public OtherHazards()
		{
			Values.AddRange(new List<Hazard>
			{
				new Hazard(Id, "Other", Guid.Parse("6EB2D13E-16E5-4EBC-A232-B8A47518EF36"))
			});
		}

		public override string Name => "Other";
		public override Guid Id => Guid.Parse("E70E934E-1F34-458A-8B44-E1EEA752A0AD");
	}

	/// <summary>
	/// Three hazards, all tagged with this category's Id.
	/// </summary>
	public sealed class PsychologicalStressHazards : GenericHazards
	{
		public PsychologicalStressHazards()
		{
			Values.AddRange(new List<Hazard>
			{
				new Hazard(Id, "Pressure to complete task", Guid.Parse("E560BCA4-92F0-4BCF-9E3E-C5227E209FF4")),
				new Hazard(Id, "Trauma", Guid.Parse("ADACB068-E2D8-4979-893C-BB47DD597786")),
				new Hazard(Id, "Work patterns", Guid.Parse("475C1A02-F037-4229-BBF7-BB60009356C6"))
			});
		}

		public override string Name => "Psychological stress";
		public override Guid Id => Guid.Parse("2CD47ACB-6F46-42CD-AC5E-F57049B540BE");
	}

	public sealed class SlipsOrTripsOrFallsHazards : GenericHazards
	{
		public SlipsOrTripsOrFallsHazards()
		{
			// Five hazards; C# allows the trailing comma after the last initializer element.
			Values.AddRange(new List<Hazard>
			{
				new Hazard(Id, "Falls from heights", Guid.Parse("FF6AD43E-64D5-476D-9788-11692D81AE59")),
				new Hazard(Id, "Moving between levels (stairs / escalators)", Guid.Parse("2E318D1D-9935-4D85-A7E4-4AC08392A532")),
				new Hazard(Id, "Slip, trips or fall on same level", Guid.Parse("749A9225-488E-45F6-A3C9-E7A4CBBF4FC4")),
				new Hazard(Id, "Uneven, slippery or obstructed surfaces", Guid.Parse("56385D82-1B9C-4483-8645-4D8CA58C1D9A")),
				new Hazard(Id, "Housekeeping", Guid.Parse("BAE69FE5-B529-4320-86C4-F8FE28CAFCD3")),
			});
		}

		public override string Name => "Slips/Trips/Falls";
		public override Guid Id => Guid.Parse("07851E48-8467-4B73-9549-1703631D1F76");
	}

	/// <summary>
	/// Eight hazards, all tagged with this category's Id.
	/// </summary>
	public sealed class VehiclesHazards : GenericHazards
	{
		public VehiclesHazards()
		{
			Values.AddRange(new List<Hazard>
			{
				new Hazard(Id, "Charging of batteries", Guid.Parse("8261BC96-000D-405A-803E-5F4A70E73F47")),
                new Hazard(Id, "Collision with another vehicle / stationary object", Guid.Parse("D22A3025-5621-4A5B-B7A6-E77391A93F7C")),
                new Hazard(Id, "Collision with person", Guid.Parse("CD0746E9-7DC8-4E59-B084-4139804954BC")),
                new Hazard(Id, "Falling from transport vehicles", Guid.Parse("E83C1013-EA57-4191-AC55-4397FA885872")),
                new Hazard(Id, "Mechanical breakdown", Guid.Parse("A2488F2A-0BCA-4AF9-BEFC-D689CDBA4592")),
                new Hazard(Id, "Misuse of vehicles", Guid.Parse("487FB63C-150E-4B52-826D-740648CF2FB0")),
                new Hazard(Id, "Shedding of load", Guid.Parse("357B4EE1-284B-4717-928C-BD5F292BFAF8")),
                new Hazard(Id, "Toppling over", Guid.Parse("0F885EDD-2AAF-47C6-B267-6A2D0A8B7064"))
            });
		}

		public override string Name => "Vehicles (car, ROLT, platform)";
		public override Guid Id => Guid.Parse("39B0B68D-C851-496D-B569-CA6D139B38A9");
	}
}
