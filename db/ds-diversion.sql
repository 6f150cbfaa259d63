-- Procedures of the SqlDataSource controls of the entertainment pages (adminODLista.aspx,
-- adminLugaresLista.aspx, adminLugaresNuevo.aspx, adminLugaresODLista.aspx, adminLugaresODNuevo.aspx).

DELIMITER //

CREATE PROCEDURE dsDiversionOD(IN idioma CHAR(3), IN textoBusqueda VARCHAR(150))
BEGIN
    SELECT o.id AS ID, o.nombre, o.slogan, o.activo FROM opcionesDiversion o
    WHERE o.idioma = idioma AND o.nombre LIKE CONCAT('%', IFNULL(textoBusqueda, ''), '%') ORDER BY o.nombre;
END //

CREATE PROCEDURE dsDiversionLugares(IN idioma CHAR(3), IN textoBusqueda VARCHAR(150))
BEGIN
    SELECT l.id, l.nombre AS lugar, m.nombre AS municipio, l.orden, l.activo
    FROM lugares l LEFT JOIN municipios m ON m.id = l.municipioId
    WHERE l.idioma = idioma AND l.nombre LIKE CONCAT('%', IFNULL(textoBusqueda, ''), '%') ORDER BY l.orden, l.nombre;
END //

CREATE PROCEDURE dsDiversionEstados()
BEGIN
    SELECT e.id, e.nombre FROM estados e ORDER BY e.nombre;
END //

-- With no state chosen yet (a place opened for editing binds the regions before the states), the place's state.
CREATE PROCEDURE dsDiversionRegiones(IN estadoId VARCHAR(20), IN lugarId VARCHAR(20))
BEGIN
    SELECT r.id, r.nombreEsp AS nombre FROM regiones r
    WHERE r.estadoId = IF(estadoId <> '', estadoId, (SELECT e.estadoId FROM lugares l JOIN municipios m ON m.id = l.municipioId
                                         JOIN regiones e ON e.id = m.regionId WHERE l.id = lugarId LIMIT 1))
    ORDER BY r.nombreEsp;
END //

CREATE PROCEDURE dsDiversionMunicipios(IN regionId INT)
BEGIN
    SELECT m.id, m.nombre FROM municipios m WHERE m.regionId = regionId ORDER BY m.nombre;
END //

-- Every place and every option, named in the language when it has that text (a place of an option
-- keeps its place and option whatever language it is edited in).
CREATE PROCEDURE dsDiversionLugaresTodos(IN idioma CHAR(3))
BEGIN
    SELECT l.id, (SELECT n.nombre FROM lugares n WHERE n.id = l.id ORDER BY n.idioma = idioma DESC, n.idioma = 'ESP' DESC LIMIT 1) AS lugar
    FROM lugares l GROUP BY l.id ORDER BY lugar;
END //

CREATE PROCEDURE dsDiversionODTodas(IN idioma CHAR(3))
BEGIN
    SELECT o.id, (SELECT n.nombre FROM opcionesDiversion n WHERE n.id = o.id ORDER BY n.idioma = idioma DESC, n.idioma = 'ESP' DESC LIMIT 1) AS nombre
    FROM opcionesDiversion o GROUP BY o.id ORDER BY nombre;
END //

CREATE PROCEDURE dsDiversionLugaresOD(IN opciondiversionId INT, IN idioma CHAR(3), IN textoBusqueda VARCHAR(150))
BEGIN
    SELECT lo.id, t.lugar, lo.slogan, lo.orden, lo.activo
    FROM lugaresOpcionesDiversion lo
    LEFT JOIN (SELECT l.id, (SELECT n.nombre FROM lugares n WHERE n.id = l.id ORDER BY n.idioma = idioma DESC, n.idioma = 'ESP' DESC LIMIT 1) AS lugar
          FROM lugares l GROUP BY l.id) t ON t.id = lo.lugarId
    WHERE lo.opciondiversionId = opciondiversionId AND lo.idioma = idioma
        AND CONCAT(IFNULL(t.lugar, ''), ' ', IFNULL(lo.slogan, '')) LIKE CONCAT('%', IFNULL(textoBusqueda, ''), '%')
    ORDER BY lo.orden, t.lugar;
END //

DELIMITER ;
