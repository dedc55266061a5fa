/// <summary>
/// Selectable languages, with Auto as the first, default-valued member.
/// </summary>
public enum GameLanguage { Auto, English, French, German, Greek, Russian, Spanish }
