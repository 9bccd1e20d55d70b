namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Settings of a LabelLinkCollection: GetSvgTextSort() sorts by SVG text, SetSvgTextSort sets
	/// that, GetDiffDisplayText() display texts differ, SetDiffDisplayText sets that, MarkDirty() marks
	/// the links dirty.
	/// </summary>
	internal interface ILabelLinkSettings
	{
		bool GetSvgTextSort();
		void SetSvgTextSort(bool value);
		bool GetDiffDisplayText();
		void SetDiffDisplayText(bool value);
		void MarkDirty();
	}

	/// <summary>
	/// Gives a label link its owning collection.
	/// </summary>
	internal interface ILabelLinkOwner
	{
		void SetOwner(LabelLinkCollection owner);
	}
}
