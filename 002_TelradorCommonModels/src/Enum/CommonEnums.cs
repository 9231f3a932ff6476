using System;

namespace Telrador.Common.Models.Enum
{
    /// <summary>
    /// Area of user selection - tab nav
    /// </summary>
    public enum ActionName
    {
        Home,
        Nutrition,
        Supplements,
        SupplementDetails,
        Motivation,
        Profile,
        Workout,
        Menu,
        Allergies,
        EditProfile,
        Media,
        Progress,
        AllergiesActivity,
        AddedNewShopIngredient,
        Settings,
        EditWeight,
        Initial
    }
    public enum AllergyType
    {
        Ingredient,
        Element
    }

    /// <summary>
    /// Average rating of exercise or recipe
    /// </summary>
    public enum AverageRating
    {
        NoRating,
        StronglyDisliked,
        Disliked,
        Mediocre,
        Liked,
        StronglyLiked
    }

    /// <summary>
    /// Type of equipment - for recipes and exercises
    /// </summary>
    public enum EquipmentType
    {
        Exercise,
        Recipe
    }

    /// <summary>
    /// Type of feedback
    /// </summary>
    public enum FeedbackType
    {
        Exercise,
        Ingredient,
        NutritionalElement,
        Recipe,
        MotivationalMessage
    }

    /// <summary>
    /// Types of filter - body zone, phase, intensity...
    /// </summary>
    public enum FilterType
    {
        DietPhase,
        Function,
        BodyZone,
        Intensity,
        RecipeType,
        MessageType
    }

    /// <summary>
    /// Male/Female
    /// </summary>
    public enum Gender
    {
        Male,
        Female
    }

    /// <summary>
    /// Ingredient env impact
    /// </summary>
    public enum IngredientEnvImpact
    {
        FullySustainable,
        Low,
        Medium,
        High,
        Critical
    }

    /// <summary>
    /// Ingredient quality
    /// </summary>
    public enum IngredientQuality
    {
        FullyOrganicAndSustainable,
        FullyOrganic,
        LowImpactProcessing,
        IndustrialGradeProcessing,
        ArtificiallyCreated
    }

    /// <summary>
    /// Intensity level for an exercise
    /// </summary>
    public enum Intensity
    {
        Easy,
        Medium,
        Hard,
        Extreme
    }

    /// <summary>
    /// Exercise link- Image, video, article
    /// </summary>
    public enum LinkType
    {
        Image,
        Video,
        Article
    }

    /// <summary>
    /// Media category
    /// </summary>
    public enum MediaCategory
    {
        Nutrition,
        Sports,
        Coaching,
        Supplements,
        Other
    }

    /// <summary>
    /// Media type
    /// </summary>
    public enum MediaType
    {
        Article,
        Book,
        EBook,
        WebArticle,
        Video,
        Audio,
        Image,
        Avatar
    }

    /// <summary>
    /// Motivation message type - exercise, recipe
    /// </summary>
    public enum MessageType
    {
        Exercise,
        Recipe
    }

    /// <summary>
    /// Type to determine the source of filter reference type
    /// </summary>
    public enum ReferenceType
    {
        Exercise,
        Recipe,
        MotivationalMessage
    }

    /// <summary>
    /// Reminder frequency
    /// </summary>
    public enum ReminderFrequency
    {
        Hourly,
        Daily,
        Weekly,
        Monthly
    }

    /// <summary>
    /// Reminder types
    /// </summary>
    public enum ReminderType
    {
        Workout,
        Inspiration
    }

    /// <summary>
    /// Taste
    /// </summary>
    public enum Taste
    {
        Sweet,
        Sour,
        Salty,
        Bitter,
        Umami,
        Mild,
        Spicy,
        VerySpicy
    }

    /// <summary>
    /// Text type - HTML tag
    /// </summary>
    public enum TextType
    {
        Heading,
        HeadingSmall,
        Tab
    }

    /// <summary>
    /// Unit type - amount, repetitions, piece/s, time...
    /// </summary>
    public enum UnitType
    {
        ml, g, kcal, Percentage, Repetitions, Pieces
    }

    /// <summary>
    /// YesNo
    /// </summary>
    public enum YesNoScale
    {
        No,
        Yes,
        Maybe
    }
}
