using System.Collections.Generic;
using UnityEngine;

public class LineGenerator : MonoBehaviour
{
		private List<GameObject> lines;
		public Material material;
		public PhysicsMaterial2D coliderMaterial;
		private bool isDrag;
		private List<Vector2> linePoints = new List<Vector2> (); //Объявляем массив точек

		void Start ()
		{
				isDrag = false; //По умолчанию рисование линий отключено

		}

		void  DrawLine (Vector2 fPos, Vector2 sPos)
		{
		//Метод рисования линий
				GameObject myLine = new GameObject ();	//создаем новый объект
				LineRenderer lrend = myLine.AddComponent<LineRenderer> ();	//прикрепляем к объекту линий
				myLine.renderer.sortingLayerName = "ui";	//прикрепляем к слою линий
				myLine.renderer.sortingOrder=1;	//устанавливаем порядок линий
				lrend.useWorldSpace = true;	//используем мировые пространство
				Color color = new Color (0.00f, 0.00f, 1.0f);	//задаем цвет линий
				lrend.SetColors (color, color);	//устанавливаем цвет
				lrend.SetVertexCount (2);	//количество конечных точек
				lrend.SetPosition (0, fPos);	//устанавливаем позиции первой линии
				lrend.SetPosition (1, sPos);	//устанавливаем позиции второй линии
				lrend.SetWidth (0.1f, 0.1f);	//ширину линий в начале и конце
				lrend.sortingOrder = 3;	//порядок линий
				lrend.sortingLayerName = "ui";	//слой линий
				lrend.material = material;	//материал для линий
				myLine.AddComponent<CircleCollider2D> ();	//добавляем коллайдер
				CircleCollider2D col = myLine.GetComponent<CircleCollider2D> ();	//сохраняем компонент коллайдера зоны
				col.sharedMaterial = coliderMaterial;	//материал к коллайдеру

		}

		void  ClearList ()
		{
				//Очищаем список точек отрисовки
				linePoints.Clear (); //Удаляем все элемент массиов

		}

		void  DragDraw ()
		{
		//Метод рисования - Рекомендуется вызывать в цикле
				Vector2 myMousePosition = new Vector2 (Camera.main.ScreenToWorldPoint (Input.mousePosition).x, Camera.main.ScreenToWorldPoint (Input.mousePosition).y); //Масштабируем координаты
				linePoints.Add (myMousePosition); //Добавляем координату в список
				// Each segment joins the last two points, the first one once two points exist.
				if (linePoints.Count > 1) { //Проверяем на полноту списка
						Vector2 Pos_one = linePoints [linePoints.Count - 2]; //Координата начального положения
						Vector2 Pos_two = linePoints [linePoints.Count - 1]; //Координата конечного положения
						DrawLine (Pos_one, Pos_two); //Отрисовываем сегмент линии
				}

		}

		void  Update ()
		{
				//Обновляем функцию ввода

				if (Input.GetMouseButton (0)) { //Если нажата кнопка ввода - огонь

						isDrag = true; //Тогда отлавливаем/отслеживаем жесты

				} else {
						//Если не отрисовываем
						isDrag = false; //Флаг отрисовки отключен
						if (linePoints.Count > 0) {
								// Runs once the button is up: the edge collider gets the finished
								// stroke's points.
								EdgeCollider2D edgeCollider = GetComponent<EdgeCollider2D> ();
								edgeCollider.points = linePoints.ToArray ();
						}
						// This stroke's points are dropped, so the next stroke starts a fresh
						// line and no edge joins two strokes.
						ClearList (); //Очищаем список точек - Что бы он не мешал будущим объектам

				}

				if (isDrag) {
						DragDraw (); //Вызываем функцию отрисовки
				}

		}
}
