/// <summary>
/// Named option sets, each an enum with explicit integer values; most number their members from
/// zero, while the depth-of-field sets start at one or two and the bokeh set uses bit flags.
/// </summary>
public enum AAMode {
FXAA2 = 0,
FXAA3Console = 1,
FXAA1PresetA = 2,
FXAA1PresetB = 3,
NFAA = 4,
SSAA = 5,
DLAA = 6,
}
public enum BloomScreenBlendMode {
Screen = 0,
Add = 1,
}
public enum BokehDestination {
Background = (1 << 0),
Foreground = (1 << 1),
/// <summary>
/// Equals 3, the two flags above combined, so a bitwise test for either flag succeeds on it.
/// </summary>
BackgroundAndForeground = (1 << 0) + (1 << 1),
}
public enum ColorCorrectionMode {
Simple = 0,
Advanced = 1,
}
public enum Dof34QualitySetting {
OnlyBackground = 1,
BackgroundAndForeground = 2,
}
public enum DofBlurriness {
Low = 1,
High = 2,
/// <summary>
/// Values double instead of stepping by one, so VeryHigh is 4, not 3.
/// </summary>
VeryHigh = 4,
}
public enum DofResolution {
High = 2,
Medium = 3,
Low = 4,
}
public enum EdgeDetectMode {
Thin = 0,
Thick = 1,
}
public enum HDRBloomMode {
Auto = 0,
On = 1,
Off = 2,
}
public enum LensflareStyle34 {
Ghosting = 0,
Anamorphic = 1,
Combined = 2,
}
public enum ShaftsScreenBlendMode {
Screen = 0,
Add = 1,
}
public enum SunShaftsResolution {
Low = 0,
Normal = 1,
High = 2,
}
public enum TweakMode34 {
Basic = 0,
Complex = 1,
}
