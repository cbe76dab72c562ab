using UnityEngine;
using PlayerIOClient;

public class UserObjectController : MonoBehaviour
{
    public PlayerClient _managerClient;                  //Ссылка на компонент из объекта на сцене ManagerClient
    public Camera _camera;                               //Ссылка на камеру
    public bool isPC = false;                            //Проверка на какой платформе играет пользователь
    public bool IsMain = false;                          //Проверка на принадлежность игроку
    
    public float MoveSpeed = 3f;                         //Скорость перемещения
    public float _RatateSpeed = 5f;                      //Скорость вращения
    public GameObject Point;                             //Цель перемещения
    private Transform MoveTarget;                        //Цель перемещения

    private Transform _myTransform;                      

    // Awake
    void Awake()
    {
        if(_managerClient == null)
        {
            _managerClient = GameObject.FindGameObjectWithTag("ManagerClient").GetComponent<PlayerClient>();
            _camera = GameObject.FindGameObjectWithTag("ManagerClient2").GetComponent<Camera>();
        }
    }
    
    // Use this for initialization
    void Start()
    {
        _myTransform = transform;
    }

    void Update()
    {
        if (IsMain) //Если это мой персонаж
            if (_managerClient != null) //Если компонент обнаружен на сцене
            {
                if (!isPC) // Если у нас телефон
                {
                    if (Input.touchCount > 0)
                    {
                        Ray _ray = _camera.ScreenPointToRay(Input.GetTouch(0).position); //Получаем Ray по точке косания
                        RaycastHit _hit;

                        if (Physics.Raycast(_ray, out _hit, 100))
                        {
                            _managerClient.infMesg = "позиция косания: " + _hit.point;

                            //Пользователь два раза косается в одну точку
                            if (Input.GetTouch(0).tapCount == 2)
                            {
                                //Двойное касания
                                if (Input.GetTouch(0).phase == TouchPhase.Began)
                                {
                                    //Перемещение       
                                    SendMovePosition(_hit.point);

                                    //Информация о двойном нажатии
                                    _managerClient.infMesg = "позиция косания: " + _hit.point.ToString();
                                }
                            }
                        }
                    }
                }
                else // Если у нас ПК
                {
                    Ray _ray = _camera.ScreenPointToRay(Input.mousePosition); //Получаем Ray по точке косания
                    RaycastHit _hit;

                    if (Physics.Raycast(_ray, out _hit, 100))
                        if (Input.GetMouseButtonDown(0)) //Если левая кнопка мыши нажата
                        {
                            //Перемещение
                            SendMovePosition(_hit.point);

                            //Информация о нажатии
                            _managerClient.infMesg = "позиция косания: " + _hit.point.ToString();
                        }
                }
            }
        
        
        if (MoveTarget != null) //Если существует цель перемещения
        {
            if (Vector3.Distance(transform.position, MoveTarget.position) > 0.5f) //Если расстояние до цели больше 0.5
            {
                transform.rotation = Quaternion.Slerp(_myTransform.rotation, Quaternion.LookRotation(MoveTarget.position - _myTransform.position), Time.deltaTime * _RatateSpeed);
                _myTransform.position += _myTransform.forward * MoveSpeed * Time.deltaTime;

                Debug.DrawLine(MoveTarget.position, _myTransform.position, Color.yellow);
            }
            else
                Destroy(MoveTarget.gameObject, 0.1f);
        }
    }
    
    //Добавить цель передвижения
    public void AddTargetMove(Vector3 Target)
    {
        if (MoveTarget == null) 
        {
            GameObject _Target = Instantiate(Point);
            _Target.transform.position = Target;
            _Target.transform.rotation = Quaternion.identity;

            MoveTarget = _Target.transform;
            _Target = null;

            Debug.Log("Move: " + Target);
        }
        else
        {
            Destroy(MoveTarget.gameObject);

            MoveTarget = null;

            GameObject _Target = Instantiate(Point);
            _Target.transform.position = Target;
            _Target.transform.rotation = Quaternion.identity;

            MoveTarget = _Target.transform;
            _Target = null;

            Debug.Log("Move: " + Target);
        }
    }

    //Отправка на сервер позиции перемещения
    public void SendMovePosition(Vector3 position)
    {
        _managerClient._connect.Send("Move", position.x, position.y, position.z);
    }

    
}
