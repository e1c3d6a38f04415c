// Stand-in for the native platform bridge's FeatureViewPosType enum, written for this project.
public enum FeatureViewPosType { MIDDLE }
