public delegate void EmptyEvent();
public delegate void PanelEvent(int id);
public delegate void BonusEvent(BonusPopup popup);
