/*
 * Collects numbers, adds them up and reports each one's share of the total. Elements come from
 * AddElement or the two-to-five-argument constructors, and Calculate must run before GetRatio can
 * return anything other than zero.
 */
using System.Collections.Generic;

//비율을 구하는 클래스
public class CalculateRatio
{
	List<double> m_vecElements = new List<double>();
	/// <summary>
	/// Calculate adds to this without resetting it, so each further call adds all current elements
	/// again.
	/// </summary>
	double m_totalSum;

	public CalculateRatio() { }

	public CalculateRatio(double element1, double element2)
	{
		AddElement(element1);
		AddElement(element2);

		Calculate();
	}

	public CalculateRatio(double element1, double element2, double element3)
	{
		AddElement(element1);
		AddElement(element2);
		AddElement(element3);

		Calculate();
	}

	public CalculateRatio(double element1, double element2, double element3, double element4)
	{
		AddElement(element1);
		AddElement(element2);
		AddElement(element3);
		AddElement(element4);

		Calculate();
	}

	public CalculateRatio(double element1, double element2, double element3, double element4, double element5)
	{
		AddElement(element1);
		AddElement(element2);
		AddElement(element3);
		AddElement(element4);
		AddElement(element5);

		Calculate();
	}

	~CalculateRatio()
	{
		m_vecElements.Clear();
	}

	public void AddElement(double element)
	{
		m_vecElements.Add(element);
	}

	public void Calculate()
	{
		for(int i=0; i < m_vecElements.Count; ++i)
		{
			m_totalSum = m_totalSum + m_vecElements[i];
		}
	}

	/// <summary>
	/// Returns element / total. For example, elements 1 and 3 give 0.25 for index 0. A total of
	/// zero or less, or an index out of range, gives 0.
	/// </summary>
	public double GetRatio(int index)
	{
		if(m_totalSum <= 0)
		{
			return 0.0;
		}
		if(index >= 0 && index < m_vecElements.Count)
		{
			return (m_vecElements[index] / m_totalSum);
		}
		return 0.0;
	}
}
