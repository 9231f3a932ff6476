/*
 * Carries an amount of a nutrient with its unit and type. Nutrient and NutrientId both appear
 * here, and nothing keeps the two in agreement.
 */
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Nutrients;
using System;

namespace Telrador.Common.Models.Domain
{
    public class NutrientAmountDTO
    {
        public float Amount { get; set; }

        public Nutrient Nutrient { get; set; }
        public Guid NutrientId { get; set; }

        public NutrientType Type { get; set; }

        public UnitType Unit { get; set; }
    }
}
