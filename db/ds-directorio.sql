-- Procedures of the SqlDataSource controls of the directory pages (adminSTTiposLista.aspx,
-- adminSTLista.aspx, adminSTNuevo.aspx).

DELIMITER //

CREATE PROCEDURE dsDirectorioSTTiposLista(IN idioma CHAR(3))
BEGIN
    SELECT t.id AS ID, t.nombre, t.icono, t.activo FROM serviciosTuristicosTipos t WHERE t.idioma = idioma ORDER BY t.id;
END //

CREATE PROCEDURE dsDirectorioSTTipos(IN idioma CHAR(3))
BEGIN
    SELECT t.id, t.nombre FROM serviciosTuristicosTipos t WHERE t.idioma = idioma ORDER BY t.nombre;
END //

-- The type shown in lblST (set when an entry is loaded or the type changes), else the one selected.
CREATE PROCEDURE dsDirectorioCategorias(IN tipo INT, IN tipoLista INT)
BEGIN
    SELECT c.id, c.nombreEsp AS nombre FROM serviciosTuristicosCategorias c
    WHERE c.servTurTipoId = IF(tipo > 0, tipo, tipoLista) ORDER BY c.orden, c.nombreEsp;
END //

CREATE PROCEDURE dsDirectorioEstados()
BEGIN
    SELECT e.id, e.nombre FROM estados e ORDER BY e.nombre;
END //

CREATE PROCEDURE dsDirectorioRegiones(IN estadoId INT)
BEGIN
    SELECT r.id, r.nombreEsp AS nombre FROM regiones r WHERE r.estadoId = estadoId ORDER BY r.nombreEsp;
END //

CREATE PROCEDURE dsDirectorioMunicipios(IN regionId INT)
BEGIN
    SELECT m.id, m.nombre FROM municipios m WHERE m.regionId = regionId ORDER BY m.nombre;
END //

CREATE PROCEDURE dsDirectorioZonas(IN municipioId INT, IN regionId INT)
BEGIN
    SELECT z.id, z.nombreEsp AS nombre FROM zonas z
    WHERE z.municipioId = municipioId OR (z.municipioId IS NULL AND z.regionId = regionId) ORDER BY z.nombreEsp;
END //

CREATE PROCEDURE dsDirectorioST(IN tipo INT, IN idioma CHAR(3), IN textoBusqueda VARCHAR(150))
BEGIN
    SELECT s.id, s.nombre, c.nombreEsp AS categoria, m.nombre AS municipio, s.activo
    FROM serviciosTuristicos s
    LEFT JOIN serviciosTuristicosCategorias c ON c.id = s.categoriaId
    LEFT JOIN municipios m ON m.id = s.municipioId
    WHERE s.servTurTipoId = tipo AND s.idioma = idioma AND s.nombre LIKE CONCAT('%', IFNULL(textoBusqueda, ''), '%')
    ORDER BY s.nombre;
END //

DELIMITER ;
